/*
 * Loads twelve ad-network identifier strings from PlayerPrefs. Once the saved launch count reaches
 * a threshold, it triggers each enabled ad button by sending OnClick to a scene object found by
 * name, and it quits the application when Escape is pressed.
 */
using UnityEngine;

public class AdInitializations : MonoBehaviour {

	string ChartDroidId;
	string ChartDroidSignature;

	string ChartAppleId;
	string ChartAppleSignature;
	
	string VungleDroidId;

	string VungleAppleId;

	string TapDroidAppId;
	string TapDroidAppSecret;
	string TapDroidCurrency;

	string TapAppleAppId;
	string TapAppleAppSecret;
	string TapAppleCurrency;
	

	public bool ShowInterstitial;
	public bool ShowMoreGames;
	public bool ShowVungleVideo;

	public int NumGameLaunchesBeforeAdsShown;
	
	void Start()
	{

		// Each read falls back to the field's current value when the key is absent, so a missing
		// key leaves the field unchanged.
		ChartDroidId = PlayerPrefs.GetString("ChartDroidId",ChartDroidId);
		ChartDroidSignature = PlayerPrefs.GetString("ChartDroidSignature",ChartDroidSignature);
		ChartAppleId = PlayerPrefs.GetString("ChartAppleId",ChartAppleId);
		ChartAppleSignature = PlayerPrefs.GetString("ChartAppleSignature",ChartAppleSignature);
		VungleDroidId = PlayerPrefs.GetString("VungleDroidId",VungleDroidId);
		VungleAppleId = PlayerPrefs.GetString("VungleAppleId",VungleAppleId);
		TapDroidAppId = PlayerPrefs.GetString("TapDroidAppId",TapDroidAppId);
		TapDroidAppSecret = PlayerPrefs.GetString("TapDroidAppSecret",TapDroidAppSecret);
		TapDroidCurrency = PlayerPrefs.GetString("TapDroidCurrency",TapDroidCurrency);
		TapAppleAppId = PlayerPrefs.GetString("TapAppleAppId",TapAppleAppId);
		TapAppleAppSecret = PlayerPrefs.GetString("TapAppleAppSecret",TapAppleAppSecret);
		TapAppleCurrency = PlayerPrefs.GetString("TapAppleCurrency",TapAppleCurrency);

		// GetInt returns 0 for a missing key; with NumGameLaunchesBeforeAdsShown at 3, a saved
		// count of 2 skips all ads and a count of 3 shows them.
		if(PlayerPrefs.GetInt("NumberOfTimesPlayed") >= NumGameLaunchesBeforeAdsShown)
		{
			if(ShowInterstitial)
			{
				GameObject FreeGameObject = GameObject.Find("FreeGameObject");
				FreeGameObject.SendMessage("OnClick");
			}
			
			if(ShowMoreGames)
			{
				GameObject MoreGameObject     = GameObject.Find("MoreGameObject"); 
				MoreGameObject.SendMessage("OnClick");
			
			}
			
			if(ShowVungleVideo)
			{

			}
		}
	}
	// Update is called once per frame
	void Update() 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
