/*
 * Decides on each Awake whether to show a rate prompt from two PlayerPrefs values: RateNumber
 * counts launches and RateDialog holds the last answer (0 none, 1 yes, 2 no, 3 later). A "yes"
 * keeps it hidden for good. After "no" it reopens when the stored count reaches 10, after "later"
 * when it reaches 5, each time resetting the count to 1 and the answer to 0.
 */
using UnityEngine;

public class RateDialog : MonoBehaviour {
	public string packageName;
	public string developerName;

	// Use this for initialization
	void Awake()
	{
		// The count checked here is read before the increment, so the first launch (0) stays
		// hidden and the dialog first appears on the second launch.
		int rateNumber = PlayerPrefs.GetInt("RateNumber", 0); //get

		gameObject.SetActive(false);
		
		if (PlayerPrefs.GetInt("RateNumber", 0) >= 1)
		{
			if (PlayerPrefs.GetInt("RateDialog", 0) == 0)
				gameObject.SetActive(true);
		} 

		rateNumber++;
		PlayerPrefs.SetInt("RateNumber", rateNumber); //set

		if(packageName != null)
			PlayerPrefs.SetString( "packagename", packageName);
		else
			PlayerPrefs.SetString( "packagename", " ");
		
		if(developerName != null)
			PlayerPrefs.SetString( "developername",developerName);
		else
			PlayerPrefs.SetString( "developername", " ");

		if (PlayerPrefs.GetInt("RateDialog", 0) == 1 )
			gameObject.SetActive(false);
	
		// Uses the count after this launch's increment; with answer 2 stored, the launch that
		// raises it to 10 reopens the dialog.
		if (PlayerPrefs.GetInt("RateNumber", 0) == 10 && PlayerPrefs.GetInt("RateDialog", 0) !=1 && PlayerPrefs.GetInt("RateDialog", 0) == 2 )
		{
			gameObject.SetActive(true);
			PlayerPrefs.SetInt("RateNumber", 1);
			PlayerPrefs.SetInt("RateDialog", 0);
		}
		
		
		if (PlayerPrefs.GetInt("RateNumber", 0) == 5 && PlayerPrefs.GetInt("RateDialog", 0) !=1 && PlayerPrefs.GetInt("RateDialog", 0) == 3 )
		{
			gameObject.SetActive(true);
			PlayerPrefs.SetInt("RateNumber", 1);
			PlayerPrefs.SetInt("RateDialog", 0);
		}
	}
 	
	public void ClickYes()
	{
		PlayerPrefs.SetInt("RateDialog", 1);
		Application.OpenURL("market://details?id=" + packageName);
		gameObject.SetActive(false);	
	}
	
	public void ClickNo()
	{
		gameObject.SetActive(false);	
		PlayerPrefs.SetInt("RateDialog", 2);
	}
	
	public void ClickRemindMeLater()
	{
		gameObject.SetActive(false);	
		PlayerPrefs.SetInt("RateDialog", 3);
	}
}
