/*
 * Loads the scene named by LevelToLoad, or by its GameObject's name if that is empty, when
 * clicked.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour {
	
	public string LevelToLoad;
	
	// Use this for initialization
	void Start () {
		if(string.IsNullOrEmpty(LevelToLoad))
		    LevelToLoad = gameObject.transform.name;
	}
	
	void OnClick()
	{
		Application.LoadLevel(LevelToLoad);
	}
}
