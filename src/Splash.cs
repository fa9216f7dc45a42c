/*
 * Runs the launch splash. Start resets the tutorial flags, seeds default progress when the
 * PLAY_COUNTER key has never been saved, and counts the play. It then starts a coroutine that
 * shows three logo screens in turn and loads the Intro scene. Each screen is revealed and hidden
 * by changing the alpha of the full-screen black FadeBG sprite.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {

	 public tk2dSlicedSprite FadeBG;
	public tk2dSprite SplashImage;
	public GameObject ObdebexLogo;
	public GameObject UDLogo;
	public GameObject IPLogo;

	// Use this for initialization
	void Start () 
	{
		HOTween.Init();
		// These four flags are cleared on every launch, not just the first.
		GameConstants.IsObstacleShootTutShown = false;
		GameConstants.IsMagnetTutShown = false;
		GameConstants.IsFlyingTutShown = false;
		GameConstants.IsMultiplierTutShown = false;

		// A missing key marks a first launch; only then are energy, power levels, bonus distances,
		// sound, character, language and the level 1 unlock set to defaults.
		if(!PlayerPrefs.HasKey("PLAY_COUNTER"))
		{
				UDServices.TrackGAEvent("Started first game ",string.Empty,string.Empty);
				GameConstants.EnergyLevel = 100;
				GameConstants.RakshaChakraLevel = 1;
				GameConstants.ShootObstaclePowerLevel = 1;
				GameConstants.RootChakraLevel = 1;
				GameConstants.HeartChakraLevel = 1;
				GameConstants.IsSoundEnabled = true;
				GameConstants.CurrentCharacter = "Ki";
				GameConstants.IsTutorialOver = false;
				GameConstants.AfricaNextBonusDistance = 100;
				GameConstants.RioNextBonusDistance = 100;
				GameConstants.LondonNextBonusDistance = 100;
				GameConstants.ItalyNextBonusDistance = 100;
				GameConstants.USANextBonusDistance = 100;
				GameConstants.IndiaNextBonusDistance = 100;
				GameConstants.SetLevelUnlocked(1,true);
				GameConstants.CurrentLanguage = "English";
				GameConstants.InterstitialInterval = 5;
		}

		GameConstants.PlayCounter = GameConstants.PlayCounter + 1;
		Invoke ("GoToIntro",0f);
	}

	void GoToIntro()
	{
		StartCoroutine("FadingScreen",false);
	}
	
	IEnumerator FadingScreen(bool ShouldFade)  
	{
		FadeBG.gameObject.SetActive(true);

				// Each fade steps alpha by 0.01 with a 0.01 s wait, about 100 steps, so it lasts
				// at least about a second; falling alpha reveals the logo behind.
				for(float i =1;i>=0.0f;i=i-0.01f)	
				{
					FadeBG.color = new Color(0.0f,0.0f,0.0f,i);
					yield return new WaitForSeconds(0.01f);
				}

		yield return new WaitForSeconds(0.3f);

			// Rising alpha covers the screen; the 1.1 bound lets the last steps reach full black
			// even with rounding in the summed 0.01 steps.
			for(float i =0;i<=1.1f;i=i+0.01f)
			{
				FadeBG.color = new Color(0.0f,0.0f,0.0f,i);
				yield return new WaitForSeconds(0.01f);
			}
		
		// Logos are swapped only while the screen is fully covered.
		UDLogo.SetActive(true);
		ObdebexLogo.SetActive(false);
		Camera.main.backgroundColor = new Color(0.0f,0.0f,0.0f,1.0f);
		yield return new WaitForSeconds(0.1f);
		for(float i =1;i>=0.0f;i=i-0.01f)	
		{
			FadeBG.color = new Color(0.0f,0.0f,0.0f,i);
			yield return new WaitForSeconds(0.01f);
		}
		yield return new WaitForSeconds(0.3f);
		for(float i =0;i<=1.1f;i=i+0.01f)	
		{
			FadeBG.color = new Color(0.0f,0.0f,0.0f,i);
			yield return new WaitForSeconds(0.01f);
		}

		UDLogo.SetActive(false);
		IPLogo.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		for(float i =1;i>=0.0f;i=i-0.01f)	
		{
			FadeBG.color = new Color(0.0f,0.0f,0.0f,i);
			yield return new WaitForSeconds(0.01f);
		}
		
		yield return new WaitForSeconds(0.3f);
		
		for(float i =0;i<=1.1f;i=i+0.01f)	
		{
			FadeBG.color = new Color(0.0f,0.0f,0.0f,i);
			yield return new WaitForSeconds(0.01f);
		}
		   SceneManager.LoadScene("Intro");
		
	}

	
}
