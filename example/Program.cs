// The host's part of Unity for this project: the build list, each scene's objects with the inspector values
// that the scripts need (art as blank placeholders named after their use), frames, and commands typed on
// standard input turned into the input that Unity would deliver. See README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	static readonly string[] Scenes = { "Menu", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6",
		"LevelSelect", "Score", "GameOver", "Store", "Settings", "Credits" };
	// GuiTemp's imgs, by index.
	static readonly string[] Images = { "Back", "Play", "Settings", "Store", "Credits", "FreeGold", "MoreGames", "GoldStore",
		"Home", "Levels", "ScoreTitle", "Loading", "GameOverTitle", "Next", "Shop", "Retry", "WatchVideo", "LoadingScreen" };
	static readonly string[] Guns = { "Pistol", "Shotgun", "Sniper" };
	static readonly int[] GunCosts = { 100, 300, 800 };
	public const int StartingGold = 500;
	static bool unityPro;

	public static void Main(string[] args)
	{
		Start(args.Contains("pro"), "PlayerPrefs.txt");
		string line;
		while (!Engine.quitting && (line = Console.ReadLine()) != null)
			Command(line);
		PlayerPrefs.Save();
	}

	/// <summary>Starts the game in Menu, with the prefs saved in the file.</summary>
	public static void Start(bool pro, string prefsFile)
	{
		unityPro = pro;
		Screen.width = 1280;
		Screen.height = 720;
		Application.platform = RuntimePlatform.Android;
		Engine.quitting = false;
		Engine.buildList = Scenes;
		Engine.sceneBuilder = Build;
		PlayerPrefs.Load(prefsFile);
		Engine.Load("Menu");
		Engine.Frame();
	}

	/// <summary>
	/// Carries out one typed command, then runs one frame; and one more when a scene loaded at its end, so that
	/// the new scene has started and is drawn before the next command, as a player sees it.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case "load": Engine.Load(words[1]); break;
				case "frame": for (int i = 1; i < (words.Length > 1 ? int.Parse(words[1]) : 1); i++) Engine.Frame(); break;
				case "tap": Engine.tap = words.Length > 2 ? new Vector3(Number(words[1]), Number(words[2]), 0) : Centre(words[1]); break;
				case "click": Engine.Call(Find(words[1]), "OnMouseDown"); Engine.Call(Find(words[1]), "OnClick"); break;
				case "key": Engine.Press(Enum.Parse<KeyCode>(words[1], true)); break;
				case "enter": Engine.Call(Find(words[1]), "OnTriggerEnter", Find(words[2]).GetComponent<Collider>()); break;
				case "destroy": UnityEngine.Object.Destroy(Find(words[1])); break;
				case "send": Find(words[1]).SendMessage(words[2], words.Length > 3 ? Value(words[3]) : null); break;
				case "pause":
				case "resume":
					foreach (GameObject gameObject in Engine.objects.ToArray())
						Engine.Call(gameObject, "OnApplicationPause", words[0] == "pause");
					break;
				case "render": Engine.Call(Find("Main Camera"), "OnRenderImage", new RenderTexture(), new RenderTexture()); break;
				case "gui": Engine.controls.ForEach(control => Console.WriteLine(control)); break;
				case "prefs": Console.WriteLine(PlayerPrefs.Contents()); break;
				case "quit": Application.Quit(); break;
				default: Console.WriteLine("Unknown command: " + line); break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("Can't do '" + line + "': " + e.Message);
		}
		if (Engine.Frame())
			Engine.Frame();
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static object Value(string word)
	{
		int whole;
		float number;
		if (int.TryParse(word, out whole))
			return whole;
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : (object)word;
	}

	static GameObject Find(string name)
	{
		GameObject gameObject = GameObject.Find(name);
		if (gameObject == null)
			throw new ArgumentException("no object named " + name);
		return gameObject;
	}

	static Vector3 Centre(string text)
	{
		var control = Engine.controls.Find(c => c.text == text);
		if (control.text == null)
			throw new ArgumentException("no control drawn last frame with " + text);
		return new Vector3(control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2, 0);
	}

	static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		return new GameObject(name) { tag = tag }.AddComponent<T>();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name, length = 1 };
	}

	static void Build(string scene)
	{
		if (scene.StartsWith("Level") && scene != "LevelSelect")
		{
			BuildLevel();
			return;
		}
		GameObject gui = new GameObject("GUI");
		gui.AddComponent<AudioSource>();
		GuiTemp guiTemp = gui.AddComponent<GuiTemp>();
		typeof(GuiTemp).GetField(scene).SetValue(guiTemp, true);
		guiTemp.imgs = Images.Select(image => new Texture { name = image }).ToArray();
		guiTemp.ButtonClicked = Clip("ButtonClicked");
		guiTemp.FailSound = Clip("FailSound");
		guiTemp.GoldSize = 40;
		guiTemp.SliderSize = 40;
		guiTemp.UnityPro = unityPro;
		guiTemp.ProjectLeader = "Ada";
		guiTemp.Designer = "Ben";
		guiTemp.Programmer = "Cleo";
		guiTemp.SpecialThanks = "Dan and Eve";
		Add<LevelLoader>("LoadingObject");
		if (scene == "Menu")
		{
			LaunchController launch = Add<LaunchController>("LaunchController");
			// Placeholder ids; each Special cost is its number times 100.
			foreach (FieldInfo field in typeof(LaunchController).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				field.SetValue(launch, field.FieldType == typeof(string) ? "test-" + field.Name
					: (object)(field.Name == "StartingGold" ? StartingGold : 100 * (field.Name[7] - '0')));
			AdInitializations ads = Add<AdInitializations>("AdInitializations");
			ads.ShowInterstitial = true;
			ads.ShowMoreGames = true;
			ads.NumGameLaunchesBeforeAdsShown = 2;
			Add<ShowAds>("FreeGameObject").showInterstitial = true;
			Add<ShowAds>("MoreGameObject").showMoreGames = true;
			Add<ShowAds>("VideoTrailer").showVideoTrailer = true;
		}
		if (scene == "LevelSelect")
		{
			for (int level = 1; level <= 6; level++)
				Add<LevelButton>("Level" + level);
			Add<ButtonClick>("BackButton").ButtonLocation = "Menu";
		}
		if (scene == "Store")
		{
			Add<Camera>("Main Camera", "MainCamera");
			for (int i = 0; i < Guns.Length; i++)
			{
				GameObject gun = new GameObject(Guns[i]);
				gun.transform.position = new Vector3(i * 2 - 2, 0, 0);
				gun.AddComponent<AudioSource>();
				BuyGun buyGun = gun.AddComponent<BuyGun>();
				buyGun.gunCost = GunCosts[i];
				buyGun.GunClicked = Clip("GunClicked");
				buyGun.CashRegister = Clip("CashRegister");
				buyGun.FailSound = Clip("FailSound");
			}
			Add<LoadScene>("LevelSelect");
		}
	}

	static void BuildLevel()
	{
		Add<LevelController>("LevelController");
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<vp_FPPlayerEventHandler>();
		player.AddComponent<vp_SimpleInventory>();
		player.AddComponent<vp_PlayerDamageHandler>();
		player.AddComponent<Collider>();
		player.AddComponent<LoadGuns>().WeaponsNames = Guns;
		player.AddComponent<AddGuns>();
		for (int enemy = 1; enemy <= 3; enemy++)
			Add<Collider>("Enemy" + enemy, "Enemy");
		Add<Collider>("Civilian", "Civilian");
		Add<Death>("DeathZone").damage = 0.5f;
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		ColorCorrectionEffect colorCorrection = camera.AddComponent<ColorCorrectionEffect>();
		colorCorrection.shader = new Shader { name = "ColorCorrectionRamp" };
		colorCorrection.textureRamp = new Texture { name = "Ramp" };
		camera.AddComponent<EdgeDetectEffect>().shader = new Shader { name = "EdgeDetectColors" };
	}
}
