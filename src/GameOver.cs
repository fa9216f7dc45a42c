/*
 * Shows the score, high score and coin totals, then reloads the "GamePlay" scene after two
 * seconds.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	
	public tk2dTextMesh Score; 
	public tk2dTextMesh Highscore; 
	public tk2dTextMesh Coins; 
	
	// Use this for initialization
	void Start () {
		
		// Invoke runs on scaled time, so Repeat does not fire while Time.timeScale is 0.
		Invoke("Repeat",2f);

		
		Highscore.text = "High Score: " + GameConstants.HighScore.ToString();
		Score.text = "score: " + Player.score.ToString();
		Coins.text = "Coins: " + Player.StarCounts.ToString();
	}
	void Repeat()
	{
		Application.LoadLevel("GamePlay");
	}
	void Home()
	{
		Application.LoadLevel("Home");
		// Time scale is restored here so the loaded scene does not stay paused.
		Time.timeScale=1;
	}
	void Replay()
	{
		Application.LoadLevel("GetAway");
		Time.timeScale=1;
	}
}
