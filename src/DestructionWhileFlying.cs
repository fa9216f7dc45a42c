/*
 * Deactivates any object tagged Obstacles that enters this trigger.
 */
using UnityEngine;

public class DestructionWhileFlying : MonoBehaviour
{

	void OnTriggerEnter (Collider Col )
	
	{
	if(Col.gameObject.CompareTag("Obstacles"))
	{
			Col.gameObject.SetActive(false);
	}
	}
}
