/*
 * Clickable level entry that loads the scene named by LevelToLoad, or by its GameObject's name if
 * that is empty. It loads directly or through LoadingObject, depending on the stored UnityPro
 * flag.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {

	public string LevelToLoad;

	public float offsetx;
	public float offsety;
	
	public GUIStyle LevelStyle;
	
	private GameObject LevelLoader;
	private GameObject currentObject;
	
	private Vector3 offset;
	private Vector3 pos;
	
	private int UnityProInt;
	private bool isLoading;
	
	private Camera cam;
	
	// Use this for initialization
	void Start () {
		UnityProInt = PlayerPrefs.GetInt("UnityPro");
		
		cam = Camera.main;
		
		// These assignments overwrite any offsets set in the inspector.
		offsetx = -0.7f;
		offsety = -0.4f;
		
		if(string.IsNullOrEmpty(LevelToLoad))
		    LevelToLoad = gameObject.transform.name;
		
		LevelLoader = GameObject.Find("LoadingObject");
		
		currentObject = transform.gameObject;
		
		// Font size scales with screen width: 900 pixels gives 20.
		LevelStyle.fontSize = Screen.width/45;
		LevelStyle.font = (Font)Resources.Load("Minecrafter");
		LevelStyle.normal.textColor = Color.white;
	}
	
	void OnGUI()
	{
		offset.x = offsetx;
		offset.y = offsety;
		
		GUI.backgroundColor = new Color(0,0,0,0);
	}
	
	void OnMouseDown()
	{
		isLoading = true;
		
		// Stored values other than 0 or 1 load nothing.
		if(UnityProInt == 0)
		{
			Application.LoadLevel(LevelToLoad);
		}
		
		if(UnityProInt == 1)
		{
			LevelLoader.SendMessage("LoadNextLevel", LevelToLoad);
		}
	}
}
