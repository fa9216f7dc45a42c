/*
 * Moves this object backward in local space by Player.GameSpeed each physics step.
 */
using UnityEngine;

public class FlyStarPattern : MonoBehaviour {
	
	void Start ()
	{
	}
	
	void FixedUpdate ()
	{
		transform.Translate ( Vector3.back * Player.GameSpeed );	
	}
}
