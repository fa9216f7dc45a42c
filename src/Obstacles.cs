/*
 * Populates a track piece with coins and possibly a powerup each time it is enabled. OnEnable
 * draws six random coin patterns, activates them and their coins, and gives each coin an endless
 * spin tween with staggered start delays. When the Player flags allow, it also spawns one chakra
 * at a random powerup position. Update hides that chakra once Player reports a chakra spawned.
 * OnDisable deactivates all patterns and positions, kills their tweens and stops particles, so the
 * piece can be rebuilt on its next enable.
 */
using UnityEngine;
using Holoville.HOTween;

public class Obstacles : MonoBehaviour {
	public Transform[] CoinPatterns;
    public MeshFilter[] PowerupsPositions;
    public ParticleSystem PowerupAnim;
    private bool PlaceOrbsUp = false;
    private GameObject PowerChakra;
	// Use this for initialization	
	void OnEnable () 
	{
		// Each coin's delay grows by 0.15 s before its tween starts. The first coin waits 0.25 s
		// and the next waits 0.4 s, continuing across all six draws.
		float T = 0.1f;
		for (int i =0;i<6;i++) {
			// Draws can repeat a pattern. The IsTweening check then keeps a coin from getting a
			// second tween.
			int CoinPatternToPresent = Random.Range(0,CoinPatterns.Length);
			CoinPatterns[CoinPatternToPresent].gameObject.SetActive(true);		
			foreach (Transform coin in CoinPatterns[CoinPatternToPresent])
			{
				coin.gameObject.SetActive(true);
				if (!HOTween.IsTweening(coin))
				{
					// The rotation is relative, 359° every 3 s, looped incrementally forever. Each
					// coin keeps spinning until OnDisable kills its tween.
					HOTween.To(coin, 3f, new TweenParms().Prop("localRotation" ,new Vector3 (0,359,0), true).Ease(EaseType.Linear).Loops(-1, LoopType.Incremental).Delay(T+=0.15f));
				}		
			}
		}
        // Switcher is fixed at 2, so the powerup branch is the only path taken.
        int Switcher = 2;

        switch (Switcher)
        {
            case 2:
                // ShouldSpawnPowerup is cleared right after a spawn, so a single request yields at
                // most one chakra.
                if (Player.ShouldSpawnPowerup && !Player.IsChakraSpawned)
                {
                    int rnd = Random.Range(0, PowerupsPositions.Length);
                    // OnDisable deactivates every position, so a recycled piece shows this one again.
                    PowerupsPositions[rnd].gameObject.SetActive(true);
                    // Range(0, 4) returns 0 to 3, so CameraFollow's PowerUpChakra array needs at
                    // least four entries.
                    int idx = Random.Range(0, 4);
                    PowerChakra = Instantiate(CameraFollow.CamFollow.PowerUpChakra[idx], PowerupsPositions[rnd].transform.position, Quaternion.identity) as GameObject;
                    // Parenting the chakra to the spinning position makes it move and rotate with
                    // the piece.
                    PowerChakra.transform.parent = PowerupsPositions[rnd].gameObject.transform;
                    Player.ShouldSpawnPowerup = false;
                    HOTween.To(PowerupsPositions[rnd].transform, 1.7f, new TweenParms().Prop("localRotation", new Vector3(0, 359, 0), true).Ease(EaseType.Linear).Loops(-1, LoopType.Incremental));
                }

                break;
        }
	}   

    void Update()
    {
        // Checked every frame: once Player.IsChakraSpawned is true, this piece hides its own
        // chakra if it has one.
        if (Player.IsChakraSpawned && PowerChakra != null)
        {
            PowerChakra.SetActive(false);
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < CoinPatterns.Length; i++)
        {
            CoinPatterns[i].gameObject.SetActive(false);
            foreach (Transform coin in CoinPatterns[i])
            {
                HOTween.Kill(coin);
            }
        }
        for (int i = 0; i < PowerupsPositions.Length; i++)
        {
            if (HOTween.IsTweening(PowerupsPositions[i].transform))
            {
                HOTween.Kill(PowerupsPositions[i].transform);
            }

			// Particles are stopped only on positions that are active, using the first
			// ParticleSystem found on the position or its children.
			if (PowerupsPositions[i].gameObject.activeSelf) {
				PowerupsPositions[i].gameObject.GetComponentInChildren<ParticleSystem>().Stop();			
			}            
			PowerupsPositions[i].gameObject.SetActive(false);
        }
    }
}
