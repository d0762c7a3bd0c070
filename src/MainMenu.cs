using UnityEngine;

public class MainMenu : MonoBehaviour
{
	// Adds to the player's money, saved so that it lasts.
	public void AddMoneyScore(int amount)
	{
		// Unset Money counts as 0, so the first call stores the amount.
		PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", 0) + amount);
	}
}
