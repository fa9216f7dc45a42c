/*
 * Runs the main menu scene. On start it fades in from black, spins two glow sprites without end,
 * applies the saved sound setting and asks the ad controller singleton for a rewarded video.
 * Horizontal swipes rotate the two selectable characters. Each button action string goes through
 * one coroutine that opens or closes popups, spends energy, or calls the game-services sign-in and
 * UI. To leave the scene it first runs FadingScreen(false) to dim the screen, then sets static
 * fields on Loading, Store or LevelSelect, and only then calls Application.LoadLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using SA.Common.Pattern;
using Holoville.HOTween;
namespace AssemblyCSharp
{
	public class Intro : MonoBehaviour
	{
		

		/// <summary>
		/// Mo and Ki form a two-slot carousel that ChangeCharacter always moves together.
		/// </summary>
		public GameObject MoCharacter;

		public GameObject KiCharacter;

		public tk2dSprite[] StoryCharImage;

		public GameObject StoryPanel;

		public GameObject LockedEndlessPopup;

		public GameObject TrophyScreen;

		public tk2dSprite[] Trophies;

		public GameObject LanguagePopup;

		public GameObject ExitPopup;

		public GameObject EnglishMenu;

		public GameObject HindiMenu;

		public GameObject YamaDialogue;

		public GameObject ChakraDialogue;

		public tk2dButton ChangeDialogue;

		public GameObject FrontGlow;

		public GameObject BackGlow;

		/// <summary>
		/// Full-screen black overlay whose alpha FadingScreen animates. It stays active after the
		/// fade-in, at an alpha near zero.
		/// </summary>
		public tk2dSlicedSprite FadeBG;

		public tk2dSprite SoundBtn;

		/// <summary>
		/// Width is 9 units per energy point, so 95 energy gives a bar 855 wide and 100 tall.
		/// </summary>
		public tk2dSlicedSprite EnergyBar;

		public tk2dTextMesh DialogText;

		public tk2dTextMesh StoryCharText;

		public tk2dTextMesh[] IntroTexts;

		/// <summary>
		/// Both labels always receive the same percentage text.
		/// </summary>
		public tk2dTextMesh[] EnergyMeterPercentage;

		public Transform[] Arrows;

		public AudioSource AudSrc;

		/// <summary>
		/// Index 0 is the click played at volume 0.6 on every button action while sound is on.
		/// </summary>
		public AudioClip[] AudClips;

		public tk2dFontData Hindi;

		public tk2dFontData English;

		private void Start()
		{
			StartCoroutine("FadingScreen", true);
			if (GameConstants.IsSoundEnabled)
			{
				SoundBtn.SetSprite("Btn_Sound1");
			}
			else
			{
				SoundBtn.SetSprite("Btn_Sound2");
			}
			// A relative rotation of 359 degrees over 15 seconds with incremental loops keeps
			// adding to the angle, which gives a steady spin of about 24 degrees per second.
			HOTween.To(FrontGlow.transform, 15f, new TweenParms().Prop("localRotation", Quaternion.Euler(0f, 0f, 359f), true).Ease(EaseType.Linear).Loops(-1, LoopType.Incremental));
			HOTween.To(BackGlow.transform, 15f, new TweenParms().Prop("localRotation", Quaternion.Euler(0f, 0f, 359f), true).Ease(EaseType.Linear).Loops(-1, LoopType.Incremental));
			// The clip keeps playing, only muted. The SoundToggle action clears the mute when
			// sound is turned back on.
			if (!GameConstants.IsSoundEnabled)
			{
				AudSrc.mute = true;
			}
            Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();
        }

		/// <summary>
		/// The handler is added here and removed in OnDisable, so the static event stops calling
		/// into this menu once it is disabled or destroyed.
		/// </summary>
		private void OnEnable()
		{
			Gesture.onSwipingE += Gesture_onSwipingE;
		}

		private void OnDisable()
		{
			Gesture.onSwipingE -= Gesture_onSwipingE;
		}

        private void ShowTempAd()
        {
			Advertisement.Show();
        }

		private void Gesture_onSwipingE(SwipeInfo sw)
		{
			// Only a negative x counts as a left swipe. Zero or positive x, including a purely
			// vertical swipe, is treated as right.
			if (sw.direction.x < 0f)
			{
				ChangeCharacter("left");
			}
			else
			{
				ChangeCharacter("right");
			}
		}

		/// <summary>
		/// Every call plays the click first, then runs the matching branch; an unknown string does
		/// nothing else. Branches that leave the scene yield on the fade, so the scene only changes
		/// once the screen is dimmed.
		/// </summary>
		private IEnumerator ButtonActions(string action)
		{
			if (GameConstants.IsSoundEnabled)
			{
				AudSrc.PlayOneShot(AudClips[0],0.6f);
			}
			if (action == "Endless")
			{
				// Endless needs level 10 unlocked and at least 5 energy. With less energy the
				// press only plays the click.
				if (!GameConstants.GetLevelUnlocked(10))
				{
					LockedEndlessPopup.SetActive(true);
				}
				else if (GameConstants.EnergyLevel >= 5)
				{
					GameConstants.EnergyLevel -= 5;
					// Energy is already reduced before this loop, so the five passes redraw the
					// same value and add a 0.25 second pause before the fade. For example, 100
					// energy becomes 95, the bar becomes 855 wide and the labels read "95%".
					for (int i = 0; i < 5; i++)
					{
						EnergyBar.dimensions = new Vector2(GameConstants.EnergyLevel * 9, 100f);
						EnergyMeterPercentage[0].text = EnergyMeterPercentage[1].text = GameConstants.EnergyLevel + "%";
						yield return new WaitForSeconds(0.05f);
					}
					yield return StartCoroutine("FadingScreen", false);
					// These statics are set before the scene change, and endless mode goes through
					// the Loading scene rather than loading a scene directly.
					LevelSelect.CurrentCity = "All";
					Loading.LoadThisScene = "Endless";
					Application.LoadLevel("Loading");
				}
			}

			else if (action == "Story")
			{
				// While signed out, the first Story press only starts sign-in and records that it
				// asked. Later presses open the panel whether or not sign-in succeeded.
				if (!UDServices.IsGPSConnected() && !GameConstants.DidAskedForGPSLogin)
				{
					UDServices.GPSSignIn();
					GameConstants.DidAskedForGPSLogin = true;
				}
				else
				{
					StoryPanel.SetActive(true);

					// Invoke with zero delay slides the Yama dialogue in through StoryYamaDialogs.
					Invoke("StoryYamaDialogs", 0f);
				}
			}

			else if (action == "StartStory")
			{
				// Unlike Story, this checks only whether sign-in was ever asked, not whether it is
				// currently connected.
				if (!GameConstants.DidAskedForGPSLogin)
				{
					UDServices.GPSSignIn();
					GameConstants.DidAskedForGPSLogin = true;
				}
				else
				{
					StartCoroutine("StartGame");
				}
			}
			else if (action == "Store")
			{
				yield return StartCoroutine("FadingScreen", false);
				Store.BackSceneName = "Intro";
				Application.LoadLevel("Store");
			}
			else if (action == "SoundToggle")
			{
				GameConstants.IsSoundEnabled = !GameConstants.IsSoundEnabled;
				if (GameConstants.IsSoundEnabled)
				{
					SoundBtn.SetSprite("Btn_Sound1");
				}
				else
				{
					SoundBtn.SetSprite("Btn_Sound2");
				}
				if (!GameConstants.IsSoundEnabled)
				{
					// Pause keeps the playback position so UnPause resumes from it. Clearing mute
					// undoes the mute that Start sets when the scene opens with sound off.
					AudSrc.Pause();
				}
				else
				{
					AudSrc.UnPause();
					AudSrc.mute = false;
				}
			}
			else if (action == "HideLockedEndless")
			{
				LockedEndlessPopup.SetActive(false);
			}
			else if (action == "ShowTrophyScreen")
			{
				TrophyScreen.SetActive(true);
				CheckTrophies();
			}
			else if (action == "HideTrophyScreen")
			{
				TrophyScreen.SetActive(false);
			}
			else if (action == "OpenLanguageSelect")
			{
				LanguagePopup.SetActive(true);
			}
			else if (action == "ShowExit")
			{
				ExitPopup.SetActive(true);
			}
			else if (action == "YesToExit")
			{
				Application.Quit();
			}
			else if (action == "NoToExit")
			{
				ExitPopup.SetActive(false);
			}
			else if (action == "ShowLB")
			{
				if (!UDServices.IsGPSConnected())
				{
					UDServices.GPSSignIn();
				}
				else
				{
					UDServices.ShowLeaderboardUI();
				}
			}
			else if (action == "NextDialogue")
			{
				// Taps are ignored while the dialogue is still moving, so tweens can't stack. Both
				// dialogues slide to fixed positions, and the button's value changes to StartStory
				// so its next press starts the game.
				if (!HOTween.IsTweening(YamaDialogue.transform))
				{
					HOTween.To(YamaDialogue.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(-4f, -1.5f, -0.1f), false));
					HOTween.To(ChakraDialogue.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(0.79f, -1.45f, -0.1f), false));
					ChangeDialogue.value = "StartStory";
				}
			}
			else if (action == "OpenAchievementUI")
			{
				if (!UDServices.IsGPSConnected())
				{
					UDServices.GPSSignIn();
				}
				else
				{
					UDServices.ShowAchievementUI();
				}
			}
			else if (action == "TestSave")
			{
				SaveGame.CallMethod("MakeScreenshotAndSaveGameData");
			}
		}

		private void StoryYamaDialogs()
		{
			// Moves the dialogue to a fixed on-screen spot over 0.3 seconds. NextDialogue later
			// moves it out to x -4.
			HOTween.To(YamaDialogue.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(-0.45f, -1.5f, -0.1f), false));
		}

		/// <summary>
		/// Fades out, then loads the level select scene directly, while also recording that scene
		/// name in Loading.LoadThisScene.
		/// </summary>
		private IEnumerator StartGame()
		{
			yield return StartCoroutine("FadingScreen", false);
			Debug.Log(".......");
			Loading.LoadThisScene = "Level Select";
			Application.LoadLevel("Level Select");
		}

		/// <summary>
		/// Both characters move 2 units per swipe. Before moving, any character already past 0.5 on
		/// the far side is first placed on the opposite side (x 2 or -2, y -0.565, z 10) so it can
		/// slide in. Example: Mo at 0 and Ki at -2, swipe left: Ki jumps to x 2, then both move by
		/// -2, leaving Mo at -2 and Ki at 0. CurrentCharacter flips between Mo and Ki, and any
		/// other value becomes Ki.
		/// </summary>
		private void ChangeCharacter(string str)
		{
			// Only Mo's tween is checked because both tweens start and end together. This blocks
			// new swipes during the 0.3 second slide.
			if (HOTween.IsTweening(MoCharacter.transform))
			{
				return;
			}
			if (str == "left")
			{
				if (MoCharacter.transform.localPosition.x < -0.5f)
				{
					MoCharacter.transform.localPosition = new Vector3(2f, -0.565f, 10f);
				}
				if (KiCharacter.transform.localPosition.x < -0.5f)
				{
					KiCharacter.transform.localPosition = new Vector3(2f, -0.565f, 10f);
				}
				HOTween.To(MoCharacter.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(-2f, 0f, 0f), true).Ease(EaseType.EaseOutSine));
				HOTween.To(KiCharacter.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(-2f, 0f, 0f), true).Ease(EaseType.EaseOutSine));
				if (GameConstants.CurrentCharacter == "Ki")
				{
					GameConstants.CurrentCharacter = "Mo";
				}
				else
				{
					GameConstants.CurrentCharacter = "Ki";
				}
			}
			else
			{
				if (MoCharacter.transform.localPosition.x > 0.5f)
				{
					MoCharacter.transform.localPosition = new Vector3(-2f, -0.565f, 10f);
				}
				if (KiCharacter.transform.localPosition.x > 0.5f)
				{
					KiCharacter.transform.localPosition = new Vector3(-2f, -0.565f, 10f);
				}
				HOTween.To(MoCharacter.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(2f, 0f, 0f), true).Ease(EaseType.EaseOutSine));
				HOTween.To(KiCharacter.transform, 0.3f, new TweenParms().Prop("localPosition", new Vector3(2f, 0f, 0f), true).Ease(EaseType.EaseOutSine));
				if (GameConstants.CurrentCharacter == "Ki")
				{
					GameConstants.CurrentCharacter = "Mo";
				}
				else
				{
					GameConstants.CurrentCharacter = "Ki";
				}
			}
		}

		/// <summary>
		/// With true, it fades in from opaque black: alpha drops by 0.01 per wait of 0.01 seconds,
		/// about 100 steps. With false, it fades out: alpha rises by 0.1 per step, about 10 steps,
		/// and the loop stops below 1, so the last alpha set is near 0.9.
		/// </summary>
		private IEnumerator FadingScreen(bool ShouldFade)
		{
			FadeBG.gameObject.SetActive(true);
			if (ShouldFade)
			{
				for (float i = 1f; i > 0f; i -= 0.01f)
				{
					FadeBG.color = new Color(0f, 0f, 0f, i);
					yield return new WaitForSeconds(0.01f);
				}
			}
			else
			{
				for (float j = 0f; j < 1f; j += 0.1f)
				{
					FadeBG.color = new Color(0f, 0f, 0f, j);
					yield return new WaitForSeconds(0.01f);
				}
			}
		}

		/// <summary>
		/// Each threshold is checked on its own, so progress ticks every lower tier too; 12000
		/// distance ticks Trophies 0, 1 and 2. Ticks are only ever set, never cleared, and the
		/// array needs at least 19 entries.
		/// </summary>
		private void CheckTrophies()
		{
			if (GameConstants.TotalDistanceTravelled >= 1000)
			{
				Trophies[0].SetSprite("Green tick");
			}
			if (GameConstants.TotalDistanceTravelled >= 5000)
			{
				Trophies[1].SetSprite("Green tick");
			}
			if (GameConstants.TotalDistanceTravelled >= 10000)
			{
				Trophies[2].SetSprite("Green tick");
			}
			if (GameConstants.TotalDistanceTravelled >= 25000)
			{
				Trophies[3].SetSprite("Green tick");
			}
			if (GameConstants.TotalDistanceTravelled >= 50000)
			{
				Trophies[4].SetSprite("Green tick");
			}
			if (GameConstants.TotalDistanceTravelled >= 75000)
			{
				Trophies[5].SetSprite("Green tick");
			}
			if (GameConstants.TotalDistanceTravelled >= 100000)
			{
				Trophies[6].SetSprite("Green tick");
			}
			if (GameConstants.TotalCoinsCollected >= 5000)
			{
				Trophies[7].SetSprite("Green tick");
			}
			if (GameConstants.TotalCoinsCollected >= 15000)
			{
				Trophies[8].SetSprite("Green tick");
			}
			if (GameConstants.TotalPowerupsCollected >= 1000)
			{
				Trophies[9].SetSprite("Green tick");
			}
			if (GameConstants.TotalLoseCounts >= 500)
			{
				Trophies[10].SetSprite("Green tick");
			}
			if (GameConstants.TotalJumpsCounts >= 1000)
			{
				Trophies[11].SetSprite("Green tick");
			}
			if (GameConstants.TotalJumpsCounts >= 2500)
			{
				Trophies[12].SetSprite("Green tick");
			}
			if (GameConstants.TotalSlidesCounts >= 1000)
			{
				Trophies[13].SetSprite("Green tick");
			}
			if (GameConstants.TotalSlidesCounts >= 2500)
			{
				Trophies[14].SetSprite("Green tick");
			}
			if (GameConstants.TotalCorrectTrivia >= 25)
			{
				Trophies[15].SetSprite("Green tick");
			}
			// Ticks when level 25 or level 50 has any score above zero.
			if (GameConstants.GetLevelScore(25) > 0)
			{
				Trophies[16].SetSprite("Green tick");
			}
			if (GameConstants.GetLevelScore(50) > 0)
			{
				Trophies[17].SetSprite("Green tick");
			}
			// Both characters must each reach 10000 distance.
			if (GameConstants.TotalDistanceWithMo >= 10000 && GameConstants.TotalDistanceWithKi >= 10000)
			{
				Trophies[18].SetSprite("Green tick");
			}
		}

		private void Update()
		{
			// Escape closes the first open panel, checking the story panel, then trophies, then
			// the exit popup. If none of these three is open, it quits the application.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (StoryPanel.activeSelf)
				{
					StoryPanel.SetActive(false);
				}
				else if (TrophyScreen.activeSelf)
				{
					TrophyScreen.SetActive(false);
				}
				else if (ExitPopup.activeSelf)
				{
					ExitPopup.SetActive(false);
				}
				else
				{
                    Application.Quit();
                }
			}
		}
	}
}
