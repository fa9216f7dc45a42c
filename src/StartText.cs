using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// This behaviour is empty and adds nothing beyond being on the object.
/// </summary>
public class StartText : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
