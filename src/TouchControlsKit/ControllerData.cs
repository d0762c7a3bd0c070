/*
 * Holds a controller name and its two axis values, visible only inside the assembly.
 */
namespace TouchControlsKit
{

using UnityEngine;

	public struct ControllerData
	{
		internal string myName;
		internal float axisX;
		internal float axisY;
	}
}
