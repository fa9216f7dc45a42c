/*
 * Sets up one level button from its object name. The number after the last underscore becomes the
 * button value and selects the saved score and unlock state. A locked level shows a greyed icon
 * with a lock, and a newly unlocked level plays a one-time lock burst and fade.
 */
using System;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins.Core;
namespace AssemblyCSharp
{
	public class LevelIcon : MonoBehaviour
	{
		private Transform levelSelect;

		private int levelNum;

		public tk2dTextMesh Score;

		public tk2dTextMesh LevelNumber;

		public tk2dSprite LockIcon;

		public tk2dSprite LevelIconImage;

		private void Start()
		{
			// "Level_12" gives 12. A name without a numeric suffix makes int.Parse throw.
			levelNum = int.Parse(base.name.Substring(base.name.LastIndexOf("_") + 1));
			base.GetComponent<tk2dButton>().value = levelNum.ToString();
			LevelIconImage = base.GetComponent<tk2dSprite>();
			// Pads the score to four digits, so 350 shows as "0350".
			Score.text = GameConstants.GetLevelScore(levelNum).ToString("0000");
			// Level 1 is always treated as unlocked.
			if (levelNum != 1 && !GameConstants.GetLevelUnlocked(levelNum))
			{
				LockIcon.gameObject.SetActive(true);
				Score.text = string.Empty;
				LevelNumber.color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, 100);
				LevelIconImage.color = new Color32(150, 150, 150, byte.MaxValue);
			}
			else if (!GameConstants.IsLevelUnlockAnimShown(levelNum))
			{
				// The flag is saved before the animation starts, so the burst plays only once even
				// if the scene closes mid-animation.
				GameConstants.IsLevelUnlockAnimShown(levelNum, true);
				LockIcon.gameObject.SetActive(true);
				HOTween.To(LockIcon.transform, 1f, new TweenParms().Prop("localScale", new Vector3(5f, 5f, 5f), false).Ease(EaseType.Linear).Delay(0.75f));
				HOTween.To(LockIcon, 1f, new TweenParms().Prop("color", new PlugColor(new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, 0)), false).Ease(EaseType.EaseInOutCirc).Delay(0.75f).OnComplete((TweenDelegate.TweenCallback)delegate
				{
					LockIcon.gameObject.SetActive(false);
				}));
			}
		}
	}
}
