/*
 * Keeps game-wide values in static fields shared by every script; on Awake the component stores
 * its own GameObject in PlayerGO.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public static float GameSpeed;
	public static bool IsGameStarted;
	public static bool IsMagnetActive;
	public static bool IsSolarActive;
	public static bool ShouldSpawnPowerup;
	public static bool IsChakraSpawned;
	public static int score;
	public static int StarCounts;
	public static GameObject PlayerGO;

	void Awake () {
		PlayerGO = gameObject;
	}
}
