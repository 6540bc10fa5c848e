/*
 * Tracks a level's progress each frame by counting objects tagged Enemy and Civilian, and draws
 * the enemy and gold display and the death screen. Update recounts the tags, sets isDead from
 * player health, and calls EndLevel once no enemies remain. EndLevel unlocks the next level,
 * records NextLevel and loads the Score scene. OnGUI offers either a respawn after an ad or a
 * return to LevelSelect.
 */
using UnityEngine;
using System.Collections;

public class LevelController : MonoBehaviour {
	
	public GUIStyle GameStyle;
	
	public AudioClip FailSound;
	
	string GameOverScene = "LevelSelect";
	string ScoreScene = "Score";
	
	/// <summary>
	/// Field initializers read the screen size once, when the component is created, so these values
	/// don't follow later resolution changes.
	/// </summary>
	float marg_x = Screen.width/100f;
	float marg_y = Screen.height/80f;
	float pos_x = Screen.width/10f;
	float pos_y = Screen.height/8f;
	
	int width_x = Screen.width;
	int height_y = Screen.height;
	
	public float sensitivitySlider;
	public bool isDead;
	
	int goldAmount;
	
	
	GameObject[] enemyObjects;
	private int numOfEnemyLeft;
	private int enemiesInLevel;
	
	private int numOfCiviliansLeft;
	private int civiliansInLevel;
	
	private GameObject player ;
	
	private bool killedCivilian;
	private vp_FPPlayerEventHandler playerEventHandler;
	private vp_PlayerDamageHandler playerDamageHandler;
	private float playerHealth;
	
	void Start()
	{
		
		player = GameObject.FindGameObjectWithTag("Player");
		
		string currentLevelName =  Application.loadedLevelName;
		
		PlayerPrefs.SetInt("Level1isUnlocked",1);
		PlayerPrefs.SetString("CurrentLevel", currentLevelName);
		PlayerPrefs.Save();
	
		PlayerPrefs.SetInt("Health",100);
		
		isDead = false;
		// Starting counts, which Update compares against later counts.
		enemiesInLevel = GameObject.FindGameObjectsWithTag("Enemy").Length;
		numOfEnemyLeft = enemiesInLevel;
		
		civiliansInLevel = GameObject.FindGameObjectsWithTag("Civilian").Length;
		numOfCiviliansLeft = civiliansInLevel;

		GameStyle.fontSize = width_x / 35;
		
		playerEventHandler = player.GetComponent<vp_FPPlayerEventHandler>();
		playerDamageHandler = player.GetComponent<vp_PlayerDamageHandler>();
		
		AppLovin.LoadRewardedInterstitial();
		
	}
	
	void Update()
	{
		numOfEnemyLeft = GameObject.FindGameObjectsWithTag("Enemy").Length;
		numOfCiviliansLeft = GameObject.FindGameObjectsWithTag("Civilian").Length;
		
		// A drop sets killedCivilian and lowers the baseline, so each loss is noticed once.
		if(numOfCiviliansLeft < civiliansInLevel)
		{
			killedCivilian = true;
			civiliansInLevel = numOfCiviliansLeft;
		}
		// EndLevel loads the score scene, so reaching zero enemies ends the level.
		if(numOfEnemyLeft == 0)
		{
			EndLevel();
			
		}
        
		// The int cast leaves no value between 1 and 2: a health of 0.015 becomes 1 and counts as
		// dead.
		playerHealth = (int)(playerEventHandler.Health.Get() * 100);
		
		if(playerHealth <= 1f)
		{
			isDead = true;
		}
		else if(playerHealth >= 2f)
		{
			isDead = false;
		}
	}
	
	void OnGUI()
	{
		GUI.backgroundColor = new Color(0,0,0,0);
		
		// Gold is reread on every GUI pass, so AddGold changes show at once.
		goldAmount = PlayerPrefs.GetInt("Currency");
		
		string DisplayText;
		
		DisplayText = "Enemies x " + numOfEnemyLeft + "   Gold x " + goldAmount;
		
		GUI.Label(new Rect(pos_x * 2 , marg_y * 2 , pos_x , pos_y), DisplayText, GameStyle);
		
		if(isDead == true)
		{
			GUI.Label(new Rect(Screen.width * 0.25f , Screen.height * 0.2f , Screen.width * 0.5f, Screen.height * 0.11f), "You Died!", GameStyle);
			GUI.Label(new Rect(Screen.width * 0.25f , Screen.height * 0.35f , Screen.width * 0.5f, Screen.height * 0.11f), "Want to be saved?", GameStyle);
			GUI.Label(new Rect(Screen.width * 0.15f , Screen.height * 0.5f , Screen.width * 0.5f, Screen.height * 0.11f), "Watch a short video", GameStyle);
			// Yes tries the incentivized ad first, falls back to the other ad services, then
			// respawns whether or not an ad played.
			if(GUI.Button(new Rect(Screen.width * 0.2f , Screen.height * 0.65f , Screen.width * 0.1f, Screen.height * 0.11f), "Yes", GameStyle))
			{
				if (HZIncentivizedAd.isAvailable("default"))
				{
					// If so, show it.
					HZIncentivizedAd.show("default");
					// Fetching right after show readies an ad for the next death.
					HZIncentivizedAd.fetch("default");
				}
				else
				{
					AppLovin.ShowRewardedInterstitial();
					Upsight.sendContentRequest("game_over_both", true,true , null);
				    HZIncentivizedAd.fetch("default");
				}
				
				playerDamageHandler.SendMessage("Respawn");
			}
			if(GUI.Button(new Rect(Screen.width * 0.55f , Screen.height * 0.65f , Screen.width * 0.1f, Screen.height * 0.11f), "No", GameStyle))
			{
				Application.LoadLevel(GameOverScene);
			}
		}
	}
	
	IEnumerator GameOver(int seconds)
	{
		isDead = true;
		yield return new WaitForSeconds(seconds);
	}
	
	void AddGold(int gold)
	{
		int currency = PlayerPrefs.GetInt("Currency");
		// The sum is not saved here; it reaches disk on the next Save call.
		PlayerPrefs.SetInt("Currency", currency + gold);
	}
	
	void EndLevel()
	{
		// Update calls this only at zero enemies, so the branch runs on that path.
		if(numOfEnemyLeft == 0)
		{
			
			int levelNum = Application.loadedLevel;
			// The next level is the build index plus one: from index 3 the key becomes
			// Level4isUnlocked.
			int nextLevel = levelNum + 1;

			
			string levelNumstring = "Level" + nextLevel.ToString() + "isUnlocked";
			
			PlayerPrefs.SetInt(levelNumstring, 1);
			PlayerPrefs.Save();
			
			// NextLevel wraps around: finishing index 6 gives 7, which stores 1.
			if(nextLevel < 7)
			{
				PlayerPrefs.SetInt("NextLevel", nextLevel);
				PlayerPrefs.Save();
			}
			else if(nextLevel >= 7)
			{
				PlayerPrefs.SetInt("NextLevel", 1);
				PlayerPrefs.Save();
			}
		
		}
		
		// Records the starting enemy count as Killed, then switches to the Score scene.
		PlayerPrefs.SetInt("Killed", enemiesInLevel);
		Application.LoadLevel(ScoreScene);
	}
}
