/*
 * Scrolls an endless-mode pavement back each physics step. Past z -200 it enables BackPavement,
 * and past -280 it disables itself. If it is re-enabled after the game has started, it jumps
 * 278.59 ahead of FrontPavement.
 */
using UnityEngine;

public class PavementsEndless : MonoBehaviour {
	
	public Transform FrontPavement;
	public Transform BackPavement;

	private GameObject CurrentObstacleSet;
	
	void OnEnable(){
		if (Player.IsGameStarted)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y,FrontPavement.position.z+278.59f);
		}
	}
	void FixedUpdate () {

		if (this.transform.position.z <= -200  && !BackPavement.gameObject.activeSelf) {
			BackPavement.gameObject.SetActive(true);						
		}

		if (this.transform.position.z <= -280) {						
			this.gameObject.SetActive(false);
			BackPavement.gameObject.SetActive(true);						
		} 
		transform.Translate (Vector3.back * Player.GameSpeed); 
	}
}
