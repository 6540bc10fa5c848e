/*
 * Runs a menu-style screen drawn with immediate-mode GUI. Start picks ad IDs, starts the Upsight,
 * Heyzap and AppLovin SDKs and stores settings; OnGUI then draws fixed buttons on every pass, plus
 * panels enabled by the Menu, Score, GameOver, Credits and Settings flags. Most buttons play a
 * click and load a scene through the MyDelay coroutine. Ad buttons try a Heyzap incentivized ad
 * before falling back to AppLovin and Upsight, and the score screen can hand the next level to a
 * loader object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GuiTemp : MonoBehaviour 
{
	// UPSIGHT
	public string VungleAndroidID;
	public string VungleAppleID;
	public string UpsightDroidAppToken;
	public string UpsightDroidAppSecret;
	string HeyzapID;
	string AppLovinID;
	
	public Texture[] imgs; // 0 = Back, 1 = RESUME
	public bool Menu,Score,Credits,Settings,LevelSelect,GameOver,Store;
	public Texture[] levelImgs;

	public AudioClip ButtonClicked;
	public AudioClip FailSound;

	public GUIStyle GoldStyle;
	public GUIStyle SliderStyle;

	public int GoldSize,SliderSize,LoadingSize;

	public float sensitivitySlider;

	public bool UnityPro;
	public bool TopStudio;

	int goldAmount;

	bool isLoading;
	GameObject LevelLoader;


	/// <summary>
	/// Layout units come from screen size: at 1280x720, marg_x is 12.8, marg_y 9, pos_x 128 and
	/// pos_y 90, and every Rect below is built from these.
	/// </summary>
	float marg_x = Screen.width/100f;
	float marg_y = Screen.height/80f;
	float pos_x = Screen.width/10f;
	float pos_y = Screen.height/8f;
	int width_x = Screen.width;
	int height_y = Screen.height;

	public string ProjectLeader,Designer,Programmer,SpecialThanks;

	Rect defaultRect;

	void Start() 
	{
		if(TopStudio)
		{
			HeyzapID = "HEYZAP_PUBLISHER_ID_A";
			AppLovinID = "APPLOVIN_SDK_KEY_A";
		}
		else
		{
			HeyzapID = "HEYZAP_PUBLISHER_ID_B";
			AppLovinID = "APPLOVIN_SDK_KEY_B";
		}


		Upsight.init(UpsightDroidAppToken, UpsightDroidAppSecret, null);
		Upsight.requestAppOpen();


		HeyzapAds.start(HeyzapID,HeyzapAds.FLAG_NO_OPTIONS);
		HZIncentivizedAd.fetch("default");

		AppLovin.InitializeSdk();
		AppLovin.LoadRewardedInterstitial();

		// Integer division: SliderSize and GoldSize must be nonzero, and at width 1280 a GoldSize
		// of 40 gives font size 32.
		SliderStyle.fontSize = width_x/SliderSize;
		GoldStyle.fontSize = width_x/GoldSize;


		// GetFloat returns 0 when the key is missing, so a first run stores a default of 3.
		sensitivitySlider= PlayerPrefs.GetFloat("Sensitivity");
		// Convert.ToInt32 turns the flag into 1 or 0.
		PlayerPrefs.SetInt("Pro",System.Convert.ToInt32(UnityPro));


		if(sensitivitySlider == 0)
		{
			PlayerPrefs.SetFloat("Sensitivity",3);
		}

		isLoading = false;

		LevelLoader = GameObject.Find("LoadingObject");

		if(UnityPro)
		{
			PlayerPrefs.SetInt("UnityPro",1);
		}
		else
		{
			PlayerPrefs.SetInt("UnityPro",0);
		}

	}

	void OnApplicationPause(bool pauseStatus) {
		// Resuming (pauseStatus false) counts as another app open for Upsight.
		if (pauseStatus == false) {
			Upsight.requestAppOpen();
		}

	}
	
	// Update is called once per frame
	void Update() 
	{
		// Only on Android, where Escape is the back key, does releasing it return to Menu.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				Application.LoadLevel("Menu");
			}
		}
	}

    void OnGUI()
    {
    	GUI.depth = 2;
    	GUI.backgroundColor = new Color(0,0,0,0);
  
    	// Read on every pass so the gold label shows purchases made elsewhere.
    	goldAmount = PlayerPrefs.GetInt("Currency");

    	// imgs is indexed up to 17 across the branches, so it needs 18 textures for every branch
    	// to draw.
    	if(GUI.Button(new Rect(marg_x , marg_y, pos_x , pos_x), imgs[2]))
		{
			StartCoroutine (MyDelay("Settings", ButtonClicked));
		}

		// Right edge minus margin minus size: at width 1280 this button starts at x 1139.2.
		if(GUI.Button(new Rect(width_x - marg_x - pos_x , marg_y, pos_x , pos_x), imgs[3]))
		{
			StartCoroutine (MyDelay("Store", ButtonClicked));
		}


		if(GUI.Button(new Rect(marg_x + marg_x + pos_x , height_y - marg_y - pos_x, pos_x*3  , pos_x), imgs[5]))
		{
			audio.clip = ButtonClicked;
			audio.Play();

			// Shows the cached Heyzap ad and fetches the next one; when none is ready, AppLovin
			// and Upsight are asked instead and Heyzap is refetched for the next press.
			if(HZIncentivizedAd.isAvailable("default"))
			{
	        	HZIncentivizedAd.show("default");
	        	HZIncentivizedAd.fetch("default");
			}
			else
			{
				AppLovin.ShowRewardedInterstitial();

				Upsight.sendContentRequest("free_games_placement", true, true, null);

				HZIncentivizedAd.fetch("default");
			}
		}			
		if(GUI.Button(new Rect(width_x - marg_x - pos_x - pos_x*3  , height_y - marg_y - pos_x, pos_x*3  , pos_x), imgs[6]))
		{ 
			audio.clip = ButtonClicked;
			audio.Play();
			AppLovin.ShowRewardedInterstitial();

			Upsight.sendContentRequest("more_games_placement", true, true, null);


		}					


		if(GUI.Button(new Rect((width_x * 0.5f) - (pos_x * 0.5f), height_y - marg_y- pos_y  , pos_x, pos_y), imgs[7]))
		{
			StartCoroutine (MyDelay("Store", ButtonClicked));
		}
		GUI.Label(new Rect((width_x * 0.5f) - (pos_x * 0.5f), height_y - marg_y - pos_y*0.5f, pos_x, pos_y), "X  "+goldAmount, GoldStyle);
		

		if(GUI.Button(new Rect(marg_x , height_y - marg_y - pos_x, pos_x, pos_x), imgs[8]))
		{
			StartCoroutine (MyDelay("Menu", ButtonClicked));
		}
		if(GUI.Button(new Rect(width_x - pos_x - marg_x , height_y - marg_y - pos_x, pos_x, pos_x), imgs[9]))
		{
			StartCoroutine (MyDelay("LevelSelect", ButtonClicked));

		}


		// The panel flags are independent, so several panels can draw in the same pass if more
		// than one is set.
		if(Menu)
		{
			if(GUI.Button(new Rect(pos_x*3 , pos_y*2.8f, pos_x*4  , pos_x*2), imgs[1]))
			{
				StartCoroutine (MyDelay("LevelSelect", ButtonClicked));
			}

			if(GUI.Button(new Rect(pos_x*3 , pos_y*5, pos_x*4  , pos_y*2), imgs[16]))
			{
				audio.clip = ButtonClicked;
				audio.Play();

				if(HZIncentivizedAd.isAvailable("default"))
				{
		        	HZIncentivizedAd.show("default");
		        	HZIncentivizedAd.fetch("default");
				}
				else
				{
					AppLovin.ShowRewardedInterstitial();

					Upsight.sendContentRequest("game_over_both", true, true, null);
				}
			}				
 			
			if(GUI.Button(new Rect(marg_x , height_y - marg_y*2 - pos_y*2.5f, pos_x, pos_y), imgs[4]))
			{
				StartCoroutine (MyDelay("Credits", ButtonClicked));

			}
		}
		if(Score)
		{
			GUI.Label(new Rect(pos_x*2 , pos_y*2.7f, pos_x*6  , pos_x*1.5f), imgs[10]);
			int killed = PlayerPrefs.GetInt("Killed");
			string killedText = "You Killed " + killed.ToString() + " Enemies";
			GUI.Label(new Rect(pos_x*2.3f , pos_y*4.9f, pos_x*6  , pos_x), killedText, SliderStyle);
			

				if(GUI.Button(new Rect(marg_x + marg_x + pos_x , height_y - marg_y - pos_x*1.9f, pos_x*3  , pos_x), imgs[13]))
				{
					
					// Setting isLoading makes the loading overlay at the end of OnGUI draw on
					// following passes.
					isLoading = true;
					audio.PlayOneShot(ButtonClicked);
					
					// Example: a saved NextLevel of 4 gives scene name Level4; with UnityPro the
					// name goes through the loader object's LoadNextLevel, otherwise the scene
					// loads directly.
					string nextLevel = "Level" + PlayerPrefs.GetInt("NextLevel").ToString();

					if(UnityPro)
					{
						LevelLoader.SendMessage("LoadNextLevel",nextLevel);
					}
					if(!UnityPro)
					{
						Application.LoadLevel(nextLevel);
					}
				}
			if(GUI.Button(new Rect(width_x - marg_x - pos_x - pos_x*3  , height_y - marg_y - pos_x*1.9f, pos_x*3  , pos_x), imgs[14]))
			{
				StartCoroutine (MyDelay("Store", ButtonClicked));
			}
		}

		if(GameOver)
		{
			GUI.Label(new Rect(pos_x*2 , pos_y*2.7f, pos_x*6  , pos_x*2), imgs[12]);

			Upsight.sendContentRequest("game_over_both", true, true, null);


			if(GUI.Button(new Rect(marg_x + marg_x + pos_x , height_y - marg_y - pos_x*1.9f, pos_x*3  , pos_x), imgs[15]))
			{
				string currentLevel = PlayerPrefs.GetString("CurrentLevel");
				Application.LoadLevel(currentLevel);
			}
			
			if(GUI.Button(new Rect(width_x - marg_x - pos_x - pos_x*3  , height_y - marg_y - pos_x*1.9f, pos_x*3  , pos_x), imgs[14]))
			{
				StartCoroutine (MyDelay("Store", ButtonClicked));
			}
		}


		if(Credits)
		{
			// This overwrites the size set in Start, so later labels using SliderStyle keep
			// width/40.
			SliderStyle.fontSize = width_x/40;
			GUI.Label(new Rect(pos_x*3, pos_y*1.75f, pos_x*3.5f, pos_y*1.3f), "Special Thanks to:", SliderStyle);
			GUI.Label(new Rect(pos_x*0.5f, pos_y*2.25f, pos_x*3.5f, pos_y*1.3f), "Project Manager " + ProjectLeader, SliderStyle);
			GUI.Label(new Rect(pos_x*0.5f, pos_y*2.75f, pos_x*3.5f, pos_y*1.3f), "Designer " + Designer, SliderStyle);
			GUI.Label(new Rect(pos_x*0.5f, pos_y*3.25f, pos_x*3.5f, pos_y*1.3f), "Programmer " + Programmer, SliderStyle);
			GUI.Label(new Rect(pos_x*0.5f, pos_y*3.75f, pos_x*3.5f, pos_y*1.3f), SpecialThanks, SliderStyle);
		}

		if(Settings)
		{
			Rect SensitivityLabelRect = new Rect(pos_x*3.25f, pos_y*5, pos_x*3.5f, pos_y*1.3f);
			Rect SensitivitySliderRect = new Rect(pos_x*3.25f, pos_y*6, pos_x*3.5f, pos_y*1.3f);
			GUI.backgroundColor = new Color(0,200,200,255);
			// The slider range is 1 to 10 and the value is saved on every pass; the label
			// truncates it, so 3.7 shows as 3.
			sensitivitySlider = GUI.HorizontalSlider(SensitivitySliderRect, sensitivitySlider, 1, 10);
			PlayerPrefs.SetFloat("Sensitivity",sensitivitySlider);
			GUI.backgroundColor = new Color(0,0,0,0);
			int sensitivityInt = (int)sensitivitySlider;
			GUI.Label(SensitivityLabelRect,"Sensitivity  " +sensitivityInt, SliderStyle);
			PlayerPrefs.Save();
		}

		if(LevelSelect)
		{

		}

		if(Store)
		{
		}
		
		if(GUI.Button(new Rect(pos_x, marg_y, pos_x*8  , pos_x*2), imgs[0]))
		{
			StartCoroutine (MyDelay("Menu", ButtonClicked));
		}


		if(isLoading)
		{
			if(UnityPro)
			{
				// ScaleToFit keeps the 1.79 aspect ratio inside the full-screen rectangle.
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), imgs[17], ScaleMode.ScaleToFit, true, 1.79f); // imgs17 is Loading Screen
			}

			if(!UnityPro)
			{
				GUI.Label(new Rect(pos_x*2 , pos_y*2.7f, pos_x*6  , pos_x*1.5f), imgs[11]);
			}
		}
		
    }
    
	IEnumerator MyDelay(string levelName,AudioClip audioVar)
	{
		audio.clip = audioVar;
		audio.Play();
		// Waits 80% of the clip's length before loading, for example 0.4 seconds for a 0.5-second
		// click, so most of the sound plays first.
		yield return new WaitForSeconds(audio.clip.length*0.8f);
		Application.LoadLevel(levelName);
	}
}
