/*
 * Pulses the loading label until LoadScene is called. LoadScene stops the pulse, shows the loading
 * message for the current language, disables the label's button so it can't fire again, and loads
 * the Cities scene.
 */
using UnityEngine;
using Holoville.HOTween;
namespace AssemblyCSharp
{
	public class Loading : MonoBehaviour
	{
		public tk2dTextMesh DIYText;

		public tk2dTextMesh LoadingText;

		public tk2dTextMesh FactText;

		public static string LoadThisScene;

		public tk2dFontData Hindi;

		private void Start()
		{
			// A relative +0.1 scale with Yoyo loops makes the label grow and shrink forever.
			HOTween.To(LoadingText.transform, 1f, new TweenParms().Prop("localScale", new Vector3(0.1f, 0.1f, 0.1f), true).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));
		}

		public void LoadScene()
		{
			HOTween.Kill(LoadingText.transform);
			if (GameConstants.CurrentLanguage == "Hindi")
			{
				LoadingText.text = "yksM gks jgk gsS";
			}
			else
			{
				LoadingText.text = "Loading...";
			}
            LoadingText.GetComponent<tk2dButton>().enabled = false;
            Application.LoadLevel("Cities");
		}
	}
}
