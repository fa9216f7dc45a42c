  /*
   * Sweeps this trigger forward along z each time it is enabled, hiding every obstacle-tagged
   * object it passes through, then deactivates itself. When both missions of the current level are
   * complete the sweep runs to z 50; otherwise it stops at z 15.
   */
  using UnityEngine;
using Holoville.HOTween;
using AssemblyCSharp;

public class RemoveObstacles : MonoBehaviour {

	void OnEnable () {
		if(GameConstants.GetMission1Completed(LevelSelect.LevelNo) && GameConstants.GetMission2Completed(LevelSelect.LevelNo))
		{

			// Resetting first makes every enable start from the same point, and the tween only
			// changes z, over 0.5 s.
			transform.localPosition = new Vector3(0, 0.5f, 0);
			 HOTween.To(transform, 0.5f, new TweenParms().Prop("localPosition",new Vector3(0,0.5f,50), false)	.Ease(EaseType.Linear).OnComplete(() => {

						this.gameObject.SetActive(false);
				   		})); 

		}
		else
		{
			transform.localPosition = new Vector3(0, 0.5f, 0);
			 HOTween.To(transform, 0.5f, new TweenParms().Prop("localPosition",new Vector3(0,0.5f,15), false)	.Ease(EaseType.Linear).OnComplete(() => {

						this.gameObject.SetActive(false);
				   		})); 
		}


	}

	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.CompareTag("Obstacles")){
		coll.gameObject.SetActive(false);}
	}





}
