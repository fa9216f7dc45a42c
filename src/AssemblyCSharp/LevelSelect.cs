/*
 * Runs the level select screen, a vertical stack of pages that moves 2 units per page while a
 * pagination dot moves 0.2 units. Start picks the first page from saved scores and the last played
 * level. Swipes then move between y 0 and y 12, and button actions fade out to the Store or Intro
 * scene. OpenLevel turns a level string into the statics LevelNo and CurrentCity, then loads the
 * Cities scene.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;
namespace AssemblyCSharp
{
	public class LevelSelect : MonoBehaviour
	{
		public Camera HUDCam;

		/// <summary>
		/// Static so it survives scene loads. OpenLevel sets it.
		/// </summary>
		public static int LevelNo;

		/// <summary>
		/// Set to a city name for each block of five levels, or to "All" by the Intro endless
		/// button.
		/// </summary>
		public static string CurrentCity;

		public GameObject SwipeGesture;

		public GameObject EnergyMeterTut;

		public GameObject LoadingPopup;

		public Transform Arrow;

		/// <summary>
		/// False while the automatic page reveal runs; the tween's OnComplete sets it back to true.
		/// </summary>
		private bool ShouldSwipe;

		public tk2dSlicedSprite FadeBG;

		public tk2dSlicedSprite EnergyBar;

		public tk2dTextMesh[] EnergyMeterPercentage;

		public tk2dTextMesh[] LevelSelectTexts;

		public tk2dSprite[] Pagination;

		public tk2dSprite LevelSilhautte;

		public tk2dFontData Hindi;

		private void Start()
		{
			StartCoroutine("FadingScreen", true);
			ShouldSwipe = true;
			// When the last level of a five-level block has a score but the next level has none,
			// the screen starts one page back and slides forward after 0.5 seconds to show the new
			// page. Example: level 10 scored and 11 not, so it starts at y 2 and tweens by +2 to y
			// 4 while the dot goes from -0.6 to -0.4.
			if (GameConstants.GetLevelScore(5) > 0 && GameConstants.GetLevelScore(6) == 0)
			{
				ShouldSwipe = false;
				base.transform.localPosition = new Vector3(0f, 0f, -10f);
				Pagination[0].transform.localPosition = new Vector3(-0.3f, -0.8f, -0.023f);
				HOTween.To(base.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, 2f, 0f), true).Ease(EaseType.EaseInOutCirc).Delay(0.5f).OnComplete((TweenDelegate.TweenCallback)delegate
				{
					ShouldSwipe = true;
				}));
				HOTween.To(Pagination[0].transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, 0.2f, 0f), true).Delay(0.5f).Ease(EaseType.EaseInOutCirc));
			}
			else if (GameConstants.GetLevelScore(10) > 0 && GameConstants.GetLevelScore(11) == 0)
			{
				ShouldSwipe = false;
				base.transform.localPosition = new Vector3(0f, 2f, -10f);
				Pagination[0].transform.localPosition = new Vector3(-0.3f, -0.6f, -0.023f);
				HOTween.To(base.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, 2f, 0f), true).Ease(EaseType.EaseInOutCirc).Delay(0.5f).OnComplete((TweenDelegate.TweenCallback)delegate
				{
					ShouldSwipe = true;
				}));
				HOTween.To(Pagination[0].transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, 0.2f, 0f), true).Delay(0.5f).Ease(EaseType.EaseInOutCirc));
			}
			else if (GameConstants.GetLevelScore(15) > 0 && GameConstants.GetLevelScore(16) == 0)
			{
				ShouldSwipe = false;
				base.transform.localPosition = new Vector3(0f, 4f, -10f);
				Pagination[0].transform.localPosition = new Vector3(-0.3f, -0.4f, -0.023f);
				HOTween.To(base.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, 2f, 0f), true).Ease(EaseType.EaseInOutCirc).Delay(0.5f).OnComplete((TweenDelegate.TweenCallback)delegate
				{
					ShouldSwipe = true;
				}));
				HOTween.To(Pagination[0].transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, 0.2f, 0f), true).Delay(0.5f).Ease(EaseType.EaseInOutCirc));
			}
			else if (GameConstants.GetLevelScore(20) > 0 && GameConstants.GetLevelScore(21) == 0)
			{
				ShouldSwipe = false;
				base.transform.localPosition = new Vector3(0f, 6f, -10f);
				Pagination[0].transform.localPosition = new Vector3(-0.3f, -0.2f, -0.023f);
				HOTween.To(base.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, 2f, 0f), true).Ease(EaseType.EaseInOutCirc).Delay(0.5f).OnComplete((TweenDelegate.TweenCallback)delegate
				{
					ShouldSwipe = true;
				}));
				HOTween.To(Pagination[0].transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, 0.2f, 0f), true).Delay(0.5f).Ease(EaseType.EaseInOutCirc));
			}
			else if (GameConstants.LastPlayedLevel >= 25)
			{
				base.transform.localPosition = new Vector3(0f, 10f, -10f);
				Pagination[0].transform.localPosition = new Vector3(-0.3f, 0.2f, -0.023f);
			}
			else if (GameConstants.LastPlayedLevel >= 20)
			{
				base.transform.localPosition = new Vector3(0f, 8f, -10f);
				Pagination[0].transform.localPosition = new Vector3(-0.3f, 0f, -0.023f);
			}
			else if (GameConstants.LastPlayedLevel >= 15)
			{
				base.transform.localPosition = new Vector3(0f, 6f, -10f);
				Pagination[0].transform.localPosition = new Vector3(-0.3f, -0.2f, -0.023f);
			}
			else if (GameConstants.LastPlayedLevel >= 10)
			{
				base.transform.localPosition = new Vector3(0f, 4f, -10f);
				Pagination[0].transform.localPosition = new Vector3(-0.3f, -0.4f, -0.023f);
			}
			else if (GameConstants.LastPlayedLevel >= 5)
			{
				base.transform.localPosition = new Vector3(0f, 2f, -10f);
				Pagination[0].transform.localPosition = new Vector3(-0.3f, -0.6f, -0.023f);
			}
			// Until the tutorial is over, a hint loops downward; the first swipe with negative y
			// hides it.
			if (!GameConstants.IsTutorialOver)
			{
				SwipeGesture.SetActive(true);
				HOTween.To(SwipeGesture.transform, 1f, new TweenParms().Prop("localPosition", new Vector3(0f, -0.5f, 0f), true).Ease(EaseType.EaseInOutCirc).Loops(-1, LoopType.Restart));
			}
		}

		private void OnEnable()
		{
			Gesture.onSwipeE += Gesture_onSwipeE;
		}

		private void OnDisable()
		{
			Gesture.onSwipeE -= Gesture_onSwipeE;
		}

		/// <summary>
		/// Swipes are ignored during the reveal and while a page tween runs. Positive y moves down
		/// one page and stops at y 0. Negative y moves up and stops at y 12, which gives seven
		/// pages in all.
		/// </summary>
		private void Gesture_onSwipeE(SwipeInfo sw)
		{
			if (!ShouldSwipe)
			{
				return;
			}
			if (HOTween.IsTweening(base.transform))
			{
				return;
			}
			if (sw.direction.y > 0f)
			{
				if (base.transform.localPosition.y < 1f)
				{
					return;
				}
				HOTween.To(base.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, -2f, 0f), true).Ease(EaseType.EaseInOutCirc));
				HOTween.To(Pagination[0].transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, -0.2f, 0f), true).Ease(EaseType.EaseInOutCirc));
			}
			else if (sw.direction.y < 0f)
			{
				if (base.transform.localPosition.y > 11f)
				{
					return;
				}
				HOTween.To(base.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, 2f, 0f), true).Ease(EaseType.EaseInOutCirc));
				HOTween.To(Pagination[0].transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, 0.2f, 0f), true).Ease(EaseType.EaseInOutCirc));
				SwipeGesture.SetActive(false);
				HOTween.Kill(SwipeGesture.transform);
			}
		}

		private IEnumerator ShowEnergyTut()
		{
			// Once the tutorial is over, it opens level 1 directly. Otherwise it hides the swipe
			// hint, moves the energy bar group to a fixed spot, shows the energy tutorial with a
			// bouncing arrow, and after 0.5 seconds takes 5 energy and redraws the bar at 9 units
			// per point. In this branch it doesn't open a level.
			if (GameConstants.IsTutorialOver)
			{
				StartCoroutine("OpenLevel", "1");
				yield break;
			}
			SwipeGesture.SetActive(false);
			HOTween.To(EnergyBar.transform.parent, 0.2f, new TweenParms().Prop("localPosition", new Vector3(-1.62f, 2.22f, -0.8f), false).Ease(EaseType.Linear));
			yield return new WaitForSeconds(0.2f);
			EnergyMeterTut.SetActive(true);
			HOTween.To(Arrow, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0f, -0.1f, 0f), true).Ease(EaseType.Linear).Loops(-1, LoopType.Restart));
			yield return new WaitForSeconds(0.5f);
			GameConstants.EnergyLevel -= 5;
			for (int i = 0; i < 5; i++)
			{
				EnergyBar.dimensions = new Vector2(GameConstants.EnergyLevel * 9, 100f);
				EnergyMeterPercentage[0].text = EnergyMeterPercentage[1].text = GameConstants.EnergyLevel + "%";
				yield return new WaitForSeconds(0.05f);
			}
		}

		private IEnumerator OpenLevel(string str)
		{
			LevelNo = int.Parse(str);
			// Stored before the unlock check, so tapping a locked level still changes which page
			// Start shows on the next visit.
			GameConstants.LastPlayedLevel = LevelNo;
			if (!GameConstants.GetLevelUnlocked(LevelNo))
			{
				yield break;
			}
			// The loading popup and an opaque dark grey overlay appear at once, with no timed
			// fade.
			FadeBG.gameObject.SetActive(true);
			LoadingPopup.SetActive(true);
			FadeBG.color = new Color(0.1f, 0.1f, 0.1f, 1f);
			// Five levels per city, so 13 gives Rio. Numbers outside 1–35 leave CurrentCity as it
			// was.
			if (LevelNo >= 1 && LevelNo <= 5)
			{
				CurrentCity = "NewYork";
			}
			else if (LevelNo >= 6 && LevelNo <= 10)
			{
				CurrentCity = "Paris";
			}
			else if (LevelNo >= 11 && LevelNo <= 15)
			{
				CurrentCity = "Rio";
			}
			else if (LevelNo >= 16 && LevelNo <= 20)
			{
				CurrentCity = "Istanbul";
			}
			else if (LevelNo >= 21 && LevelNo <= 25)
			{
				CurrentCity = "Agra";
			}
			else if (LevelNo >= 26 && LevelNo <= 30)
			{
				CurrentCity = "Sydney";
			}
			else if (LevelNo >= 31 && LevelNo <= 35)
			{
				CurrentCity = "Rome";
			}
			Application.LoadLevel("Cities");
		}

		/// <summary>
		/// Same timing as Intro's fade, but the overlay is white.
		/// </summary>
		private IEnumerator FadingScreen(bool ShouldFade)
		{
			FadeBG.gameObject.SetActive(true);
			if (ShouldFade)
			{
				for (float i = 1f; i > 0f; i -= 0.01f)
				{
					FadeBG.color = new Color(1f, 1f, 1f, i);
					yield return new WaitForSeconds(0.01f);
				}
			}
			else
			{
				for (float j = 0f; j < 1f; j += 0.1f)
				{
					FadeBG.color = new Color(1f, 1f, 1f, j);
					yield return new WaitForSeconds(0.01f);
				}
			}
		}

		private IEnumerator ButtonActions(string action)
		{
			if (action == "Store")
			{
				yield return StartCoroutine("FadingScreen", false);
				// The Store is told to return to this scene.
				Store.BackSceneName = "Level Select";
				Application.LoadLevel("Store");
			}
			else if (action == "Home")
			{
				yield return StartCoroutine("FadingScreen", false);
				Application.LoadLevel("Intro");
			}
		}

		private void Update()
		{
			// Escape acts like the Home button.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
                StartCoroutine("ButtonActions", "Home");
			}
		}
	}
}
