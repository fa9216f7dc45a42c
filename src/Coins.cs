/*
 * While the magnet is active and the player is within 10 units, moves this coin toward them at 15
 * units per second.
 */
using UnityEngine;

public class Coins : MonoBehaviour
{
	void Start ()
	{
	}
	
	void LateUpdate()
	{
        if (Player.IsMagnetActive)
        {
            float aDist = Vector3.Distance(Player.PlayerGO.transform.position, transform.position);
            if (aDist < 10f)
            transform.position = Vector3.MoveTowards(transform.position, Player.PlayerGO.transform.position, 15f * Time.deltaTime);
        }
	}
}
