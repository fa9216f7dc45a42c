/*
 * Scrolls a pavement segment toward the camera and fills it with an obstacle set as it approaches.
 * Each physics step, when z drops to 50 or below, the segment randomises its building sets once
 * and attaches a random obstacle prefab. Past z -50 the obstacle set is destroyed. Outside "All"
 * mode, the segment also jumps ahead of FrontPavement and clears its flag to repeat the cycle. In
 * "All" mode the segment neither moves nor recycles itself, and OnEnable clears the flag instead.
 */
using UnityEngine;
using AssemblyCSharp;

public class Pavements : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (LevelSelect.CurrentCity!="All") {
			// Segments whose name ends in "1" start flagged as already spawned, so they get no
			// obstacle set on their first pass.
			if(this.name.Substring(this.name.Length -1) == "1")
			{
				IsObstacleSpawned = true;
			}
		}
		else{
			// In "All" mode, only "Africa 1" starts flagged, and only before the game has started.
			if(this.name == "Africa 1" && !Player.IsGameStarted)
			{
				IsObstacleSpawned = true;
			}	
		}
	}

	void OnEnable()
	{
		if(LevelSelect.CurrentCity == "All")
		{
			IsObstacleSpawned = false;
		}

	}
	[System.Serializable]
	public class BuildingSets{
		public GameObject [] Sets;
	}
	public BuildingSets [] BuildSets;

	
	public Transform FrontPavement;

	private GameObject CurrentObstacleSet;
	private bool IsObstacleSpawned;

	void ChangeSets()
	{
		if (LevelSelect.CurrentCity != "All") {
			for (int i =0; i<BuildSets.Length; i++)
			{
				for (int j=0; j<BuildSets[i].Sets.Length; j++)
				{
					BuildSets[i].Sets[j].SetActive(true);
				}
			}
			// All sets are turned on first, then one randomly chosen group is switched off, so
			// each pass hides a different group.
			int randomIndex = Random.Range(0, BuildSets.Length);
			for (int a=0; a<BuildSets[randomIndex].Sets.Length; a++)
			{
				BuildSets[randomIndex].Sets[a].SetActive(false);
			}
		}

		if (GameConstants.IsTutorialOver) {
			// The index starts at 1, so the first Obstacles entry is never picked here.
			CurrentObstacleSet = Instantiate (CameraFollow.CamFollow.Obstacles[Random.Range(1, CameraFollow.CamFollow.Obstacles.Length)]) as GameObject;
		}
		else {
			// Before the tutorial is over an empty GameObject is used, so the parenting below and
			// the later Destroy still have an object to work on.
			CurrentObstacleSet = new GameObject ();
		}
		CurrentObstacleSet.transform.SetParent (this.transform);
		CurrentObstacleSet.transform.localPosition = new Vector3(0,0,0);
	}

	void FixedUpdate () 
	{
		if (this.transform.position.z <= 50 && !IsObstacleSpawned) {
			ChangeSets ();
			IsObstacleSpawned = true;
		}
		if (this.transform.position.z <= -50) {
			Destroy(CurrentObstacleSet);			
			if (LevelSelect.CurrentCity != "All") {
				// Example: with FrontPavement at z=40, this segment moves to 95.78. That is above
				// 50, so the spawn check waits until the segment scrolls back.
				transform.position = new Vector3(transform.position.x,transform.position.y,FrontPavement.position.z+55.78f);
				IsObstacleSpawned = false;
			}
		}
		if (LevelSelect.CurrentCity != "All") {
			transform.Translate (Vector3.back * Player.GameSpeed); 
		}
	}
}
