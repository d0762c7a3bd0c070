/*
 * Nine anchor positions on a three-by-three grid, stored as a byte.
 */
namespace TouchControlsKit
{
using UnityEngine;

	public enum ControllerAnchor : byte
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}
}
