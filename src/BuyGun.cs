/*
 * Shows a gun's price, or Owned, above the gun in world space and buys it on click, keying
 * ownership by the object's name and paying from the saved Currency balance.
 */
using UnityEngine;

public class BuyGun : MonoBehaviour 
{
	public int gunCost;
	string gunName;

	public GUIStyle GunNameStyle;
	public GUIStyle GunBGStyle;
 	
	public GameObject currentObject;
	public float offsetx;
	public float offsety;
	Vector3 offset;
	float xpos;
	float ypos;
	float zpos;
	
	bool isPurchased;
	string gunInfo;

	int goldAmount;

	public AudioClip GunClicked;
	public AudioClip CashRegister;
	public AudioClip FailSound;

	void Start()
	{
		currentObject = this.transform.gameObject;
		gunName = currentObject.name;

		// Any stored value above 0 counts as owned; a missing key reads as 0, so a gun with no
		// saved entry starts unowned.
		isPurchased = PlayerPrefs.GetInt(gunName) > 0;

		// Each click reads the balance again, so a purchase of another gun in this scene is seen.
		goldAmount = PlayerPrefs.GetInt("Currency");

		GUI.depth = 2;

		GunNameStyle.fontSize = Screen.width/45;
		GunBGStyle.fontSize = GunNameStyle.fontSize;
	}	
	
	
	void OnGUI()
	{
		offset.x = offsetx;
		offset.y = offsety;

		GUI.backgroundColor = new Color(0,0,0,0);

		Vector3 labelPosition = Camera.main.WorldToScreenPoint(currentObject.transform.position+offset);

		// The two background-style copies, shifted by 2 pixels, sit behind the main text as a
		// shadow; they draw gunInfo from the previous pass, since it is set below.
		GUI.Label (new Rect(labelPosition.x +2, Screen.height - labelPosition.y+2, 1, 1), gunInfo, GunBGStyle);
		GUI.Label (new Rect(labelPosition.x -2, Screen.height - labelPosition.y+2, 1, 1), gunInfo, GunBGStyle);
		GUI.Label (new Rect(labelPosition.x   , Screen.height - labelPosition.y  , 1, 1), gunInfo, GunNameStyle);

		if(!isPurchased)
		{
			gunInfo = gunCost.ToString();
		}
		else
		{
			gunInfo = "Owned";
		}

		GUI.Label (new Rect(labelPosition.x, Screen.height - labelPosition.y, 10, 10), gunInfo, GunNameStyle);
	}
	
	void OnMouseDown()
	{
		audio.clip = GunClicked;
		audio.Play();	
		
		if(!isPurchased)
		{
			goldAmount = PlayerPrefs.GetInt("Currency");
			// Example: with a cost of 500 and a balance of 700, the gun is saved as 1 and the
			// balance as 200; with a balance of 400, FailSound plays instead.
			if(goldAmount >= gunCost )
			{
				PlayerPrefs.SetInt(gunName,1);
				PlayerPrefs.SetInt("Currency", goldAmount - gunCost);
				PlayerPrefs.Save();
				isPurchased = true;
				audio.clip = CashRegister;
				audio.Play();
			}
			else
			{
				audio.clip = FailSound;
				audio.Play();
			}
		}
		else
		{
			
		}
	}
}
