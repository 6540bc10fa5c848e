/*
 * Finds the Player-tagged object, takes its vp_SimpleInventory, and reads the saved purchase flag
 * stored under "Gun" plus gunNumID, so ID 2 reads key Gun2.
 */
using UnityEngine;

public class AddGuns : MonoBehaviour 
{
	vp_SimpleInventory weaponInventory;
	
	GameObject player;
	
	int gunNumID;
	int gunPurchased;


	void Start () 
	{
		player = GameObject.FindGameObjectWithTag("Player");
		
		weaponInventory= player.GetComponent(typeof(vp_SimpleInventory)) as vp_SimpleInventory;
		
		gunPurchased = PlayerPrefs.GetInt("Gun" + gunNumID.ToString());
	}
}
