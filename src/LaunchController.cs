/*
 * Runs once when the scene starts. It counts launches, adds starting gold on the first launch
 * only, and copies the inspector-set costs and service identifiers into PlayerPrefs under key
 * names matching the fields.
 */
using UnityEngine;

public class LaunchController : MonoBehaviour {
	
	public int StartingGold;
	
	public int Special1Cost;
	public int Special2Cost;
	public int Special3Cost;
	public int Special4Cost;
	public int Special5Cost;
	
	
	public string ChartDroidId;
	public string ChartDroidSignature;
	
	public string ChartAppleId;
	public string ChartAppleSignature;
	
	public string VungleDroidId;
	public string VungleAppleId;
	
	public string TapDroidAppId;
	public string TapDroidAppSecret;
	public string TapDroidCurrency;
	
	public string TapAppleAppId;
	public string TapAppleAppSecret;
	public string TapAppleCurrency;
	
	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so a fresh install counts as launch 1.
		int NumberOfTimesPlayed = PlayerPrefs.GetInt("NumberOfTimesPlayed");
		NumberOfTimesPlayed += 1;
		PlayerPrefs.SetInt("NumberOfTimesPlayed",NumberOfTimesPlayed);
		// The count is saved at once, so it persists even if the session ends before the final
		// Save.
		PlayerPrefs.Save();
		
		// StartingGold is added to any existing Currency rather than replacing it, and the sum is
		// only written to disk by the final Save.
		if(NumberOfTimesPlayed == 1)
		{
			int gold = PlayerPrefs.GetInt("Currency");
			gold += StartingGold;
			PlayerPrefs.SetInt("Currency",gold);
		}
		
		// These values are rewritten on every launch, so a change in the inspector takes effect at
		// the next start.
		PlayerPrefs.SetInt("Special1Cost",Special1Cost);
		PlayerPrefs.SetInt("Special2Cost",Special2Cost);
		PlayerPrefs.SetInt("Special3Cost",Special3Cost);
		PlayerPrefs.SetInt("Special4Cost",Special4Cost);
		PlayerPrefs.SetInt("Special5Cost",Special5Cost);


		PlayerPrefs.SetString("ChartDroidId",ChartDroidId);
		PlayerPrefs.SetString("ChartDroidSignature",ChartDroidSignature);
		
		PlayerPrefs.SetString("ChartAppleId",ChartAppleId);
		PlayerPrefs.SetString("ChartAppleSignature",ChartAppleSignature);
		
		PlayerPrefs.SetString("VungleDroidId",VungleDroidId);
		PlayerPrefs.SetString("VungleAppleId",VungleAppleId);


		PlayerPrefs.SetString("TapDroidAppId",TapDroidAppId);
		PlayerPrefs.SetString("TapDroidAppSecret",TapDroidAppSecret);
		PlayerPrefs.SetString("TapDroidCurrency",TapDroidCurrency);
		
		PlayerPrefs.SetString("TapAppleAppId",TapAppleAppId);
		PlayerPrefs.SetString("TapAppleAppSecret",TapAppleAppSecret);
		PlayerPrefs.SetString("TapAppleCurrency",TapAppleCurrency);

		PlayerPrefs.Save();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
