  /*
   * Destroys obstacles that enter this trigger while the solar power is active, and plays a short
   * shoot sequence on the player. The sequence turns off the obstacle's colliders, hides the hand
   * power, shows the ray, then hides the obstacle and spawns a blast. It restores the hand only if
   * the power is still on. Start also makes the object jitter along x for good.
   */
  using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class ShootObstacles : MonoBehaviour {

	public ParticleSystem ObstacleBlast;
	public tk2dSprite ShootPower1;
	public GameObject PowerInHand;
	public Animation PlayerAnimations;

	void Start () 
	{
		HOTween.To(this.transform,0.01f,new TweenParms().Prop("localPosition",new Vector3(0.07f,this.transform.localPosition.y,this.transform.localPosition.z),false).Loops(-1,LoopType.Yoyo));
	}

	void OnTriggerEnter(Collider Col)
	{
		if(Player.IsSolarActive && Col.gameObject.CompareTag("Obstacles"))
		{
			StartCoroutine("DestroyObstacle",Col.gameObject);
		}
	}

	IEnumerator DestroyObstacle(GameObject TargetObject)
	{

		// Turning off the box colliders first stops the obstacle from colliding during the 0.4 s
		// before it is hidden.
		foreach(BoxCollider DestCol in TargetObject.transform.GetComponents<BoxCollider>())
		{
			DestCol.enabled = false;
		}
		
		PowerInHand.gameObject.SetActive(false);
		PlayerAnimations.CrossFade("ShootEnd");

		// The ray appears 0.1 s after the shoot animation starts, and the obstacle is hidden and
		// blasted 0.3 s after that.
		yield return new WaitForSeconds(0.1f);
		ShootPower1.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);

		TargetObject.SetActive(false);

		ParticleSystem Blast = (ParticleSystem)Instantiate(ObstacleBlast,TargetObject.transform.position, Quaternion.identity);
		Blast.Play ();


		ShootPower1.gameObject.SetActive(false);
		// Checked again because the power may have ended during the waits; if it has, the hand
		// stays empty.
		if(Player.IsSolarActive)
		{
		PlayerAnimations.CrossFade("ShootStart");
		PowerInHand.gameObject.SetActive(true);
			}
	}

	void ShootRayAnim()
	{
		ShootPower1.SetSprite("Power_1");
	}

}
