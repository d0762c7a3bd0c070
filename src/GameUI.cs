using UnityEngine;

/// <summary>
/// This sits on the main camera, where State reads totalPrize.
/// </summary>
public class GameUI : MonoBehaviour
{
	// The coins won in this race.
	public int totalPrize;
}
