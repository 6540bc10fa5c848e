/*
 * Sends methodName with damage to whatever enters this trigger; receivers without that method are
 * skipped.
 */
using UnityEngine;

public class Death : MonoBehaviour 
{
	public float damage;
	
	public string methodName = "Damage";

	public void OnTriggerEnter(Collider other)
	{
		other.SendMessage(methodName, damage, SendMessageOptions.DontRequireReceiver);
	}
}
