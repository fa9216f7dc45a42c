/*
 * Persists the game's settings, progress, per-level and per-city records and lifetime counters in
 * Unity PlayerPrefs, plus three fixed lookup tables. Every member is static, so callers use the
 * class directly rather than through a scene instance. Each setter writes its value and then calls
 * PlayerPrefs.Save, so a change is flushed to storage as soon as it is assigned. Reads of a key
 * that was never written return the PlayerPrefs default, which makes bools false and ints 0.
 * Per-level and per-city methods build their key by appending the level number or city name to a
 * fixed prefix.
 */
using UnityEngine;
public class GameConstants : MonoBehaviour {

	
	/// <summary>
	/// Holds 35 entries, valid indices 0 to 34. Values rise from 2 at index 0 to 30 at index 34,
	/// and the ones between come in runs of three equal values (3,3,3 then 5,5,5). Index 35 or
	/// above throws IndexOutOfRangeException.
	/// </summary>
	public static int[] LevelCollectibles = new int[35]{ 2,3,3,3,5,5,5,7,7,7,10,10,10,12,12,12,15,15,15,17,17,17,20,20,20,22,22,22,25,25,25,27,27,27,30 };
	
	/// <summary>
	/// Holds 35 ascending entries, from 25 at index 0 to 925 at index 34. Out-of-range indices
	/// throw just as in LevelCollectibles.
	/// </summary>
	public static int[] LevelCollectibles2 = new int[35]{ 25,50,75,100,125,150,175,200,225,250,275,300,325,350,375,400,
		425,450,475,500,525,550,600,625,650,675,700,750,775,800,825,850,875,900,925 };
	/// <summary>
	/// Holds five ascending distances, indices 0 to 4. Index 0 gives 100 and index 4 gives 900.
	/// </summary>
	public static int[] CityBonusDistance = new int[5] {100,300,550,700,900};

	/// <summary>
	/// Removes every PlayerPrefs key, including any written outside this class, then saves.
	/// Afterwards every getter here returns its default: all bools read false, all ints read 0 and
	/// all strings read the GetString default.
	/// </summary>
	public static void DeleteData () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.Save ();
	}

	// Is it a fresh game??
	public static bool IsFreshGame {
		get{
			// The key contains a space and must stay exactly as written, or values stored earlier
			// are no longer read back.
			return PlayerPrefs.GetInt ("IS_FRESH _GAME") == 1;
		}
		set{
			// Booleans are stored as ints: true becomes 1 and false becomes 0.
			PlayerPrefs.SetInt ("IS_FRESH _GAME", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	public static bool IsSoundEnabled {
		// Only a stored 1 reads as true. A missing key reads 0, and any other stored int also
		// reads false.
		get{
			return PlayerPrefs.GetInt ("IS_SOUND_ENABLED") == 1;
		}
		set{
			PlayerPrefs.SetInt ("IS_SOUND_ENABLED", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	public static bool IsTutorialOver {
		get{
			return PlayerPrefs.GetInt ("IS_TUTORIAL_OVER") == 1;
		}
		set{
			PlayerPrefs.SetInt ("IS_TUTORIAL_OVER", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	
	public static bool IsTriviaQuestionAsked {
		get{
			return PlayerPrefs.GetInt ("IS_TRIVIA_ASKED") == 1;
		}
		set{
			PlayerPrefs.SetInt ("IS_TRIVIA_ASKED", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	public static bool IsMissionSet {
		get{
			return PlayerPrefs.GetInt ("IS_MISSION_SET") == 1;
		}
		set{
			PlayerPrefs.SetInt ("IS_MISSION_SET", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	public static bool DidAskedForGPSLogin {
		get{
			// This key must be kept as spelled so existing saved flags still match it.
			return PlayerPrefs.GetInt ("DID_ASKED_FROR_GPS_LOGIN") == 1;
		}
		set{
			PlayerPrefs.SetInt ("DID_ASKED_FROR_GPS_LOGIN", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	public static bool IsMagnetTutShown {
		get{
			return PlayerPrefs.GetInt ("IS_MAGNET_TUT_SHOWN") == 1;
		}
		set{
			PlayerPrefs.SetInt ("IS_MAGNET_TUT_SHOWN", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	public static bool IsObstacleShootTutShown {
		get{
			return PlayerPrefs.GetInt ("IS_OBSTACLE_SHOOT_TUT_SHOWN") == 1;
		}
		set{
			PlayerPrefs.SetInt ("IS_OBSTACLE_SHOOT_TUT_SHOWN", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	public static bool IsFlyingTutShown {
		get{
			return PlayerPrefs.GetInt ("IS_FLYING_TUT_SHOWN") == 1;
		}
		set{
			PlayerPrefs.SetInt ("IS_FLYING_TUT_SHOWN", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	public static bool IsBoostTutShown {
		get{
			return PlayerPrefs.GetInt ("IS_BOOST_TUT_SHOWN") == 1;
		}
		set{
			PlayerPrefs.SetInt ("IS_BOOST_TUT_SHOWN", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	public static bool IsMultiplierTutShown {
		get{
			return PlayerPrefs.GetInt ("IS_MULTIPLIER_TUT_SHOWN") == 1;
		}
		set{
			PlayerPrefs.SetInt ("IS_MULTIPLIER_TUT_SHOWN", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	public static bool IsDealPurchased {
		get{
			return PlayerPrefs.GetInt ("IS_DEAL_PURCHASED") == 1;
		}
		set{
			PlayerPrefs.SetInt ("IS_DEAL_PURCHASED", value ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}
	public static string CurrentLanguage {
		get{
			// When the key has never been set, this returns the PlayerPrefs GetString default.
			// Callers must handle that case before using the value as a language.
			return PlayerPrefs.GetString ("CURRENT_LANGUAGE");
		}	
		set{
			PlayerPrefs.SetString ("CURRENT_LANGUAGE", value);
			PlayerPrefs.Save ();
		}
	}
	public static string MissionItemName {
		get{
			return PlayerPrefs.GetString ("MISSION_ITEM_NAME");
		}	
		set{
			PlayerPrefs.SetString ("MISSION_ITEM_NAME", value);
			PlayerPrefs.Save ();
		}
	}
	
	public static string Mission1Text {
		get{
			return PlayerPrefs.GetString ("MISSION1_TEXT");
		}	
		set{
			PlayerPrefs.SetString ("MISSION1_TEXT", value);
			PlayerPrefs.Save ();
		}
	}
	public static string Mission2Text {
		get{
			return PlayerPrefs.GetString ("MISSION2_TEXT");
		}	
		set{
			PlayerPrefs.SetString ("MISSION2_TEXT", value);
			PlayerPrefs.Save ();
		}
	}
	public static string Mission3Text {
		get{
			return PlayerPrefs.GetString ("MISSION3_TEXT");
		}	
		set{
			PlayerPrefs.SetString ("MISSION3_TEXT", value);
			PlayerPrefs.Save ();
		}
	}
	
	public static string CurrentCharacter {
		get{
			return PlayerPrefs.GetString ("CURRENT_CHARACTER");
		}	
		set{
			PlayerPrefs.SetString ("CURRENT_CHARACTER", value);
			PlayerPrefs.Save ();
		}
	}
	// Energy
	public static int EnergyLevel {
		get{
			// Reads 0 until the key is first written. This holds for every int property in this
			// class.
			return PlayerPrefs.GetInt ("ENERGY_LEVEL");
		}	
		set{
			PlayerPrefs.SetInt ("ENERGY_LEVEL", value);
			PlayerPrefs.Save ();
		}
	}
	
	public static int PlayCounter {
		get{
			return PlayerPrefs.GetInt ("PLAY_COUNTER");
		}	
		set{
			// An increment such as PlayCounter++ runs the getter and then the setter. For example,
			// a stored 4 is read, 5 is written, and Save runs once.
			PlayerPrefs.SetInt ("PLAY_COUNTER", value);
			PlayerPrefs.Save ();
		}
	}
	
	public static int LastPlayedLevel {
		get{
			return PlayerPrefs.GetInt ("LAST_PLAYED_LEVEL");
		}	
		set{
			PlayerPrefs.SetInt ("LAST_PLAYED_LEVEL", value);
			PlayerPrefs.Save ();
		}
	}
	
	public static int MissionLevel {
		get{
			return PlayerPrefs.GetInt ("MISSION_LEVEL");
		}	
		set{
			PlayerPrefs.SetInt ("MISSION_LEVEL", value);
			PlayerPrefs.Save ();
		}
	}
	
	
	
	// Total Score
	public static int HighScore {
		get{
			return PlayerPrefs.GetInt ("HIGH_SCORE");
		}	
		set{
			PlayerPrefs.SetInt ("HIGH_SCORE", value);
			PlayerPrefs.Save ();
		}
	}
	
	// Total Coins
	public static int TotalCoins {
		get{
			return PlayerPrefs.GetInt ("TOTAL_COINS");
		}	
		set{
			// The value is a 32-bit int. C# arithmetic is unchecked by default, so adding past
			// int.MaxValue in a caller wraps to a negative number before it is stored.
			PlayerPrefs.SetInt ("TOTAL_COINS", value);
			PlayerPrefs.Save ();
		}
	}
	
	
	
	// No of times game saved
	public static int GameSaveCounter {
		get{
			return PlayerPrefs.GetInt ("GAME_SAVE_COUNTER");
		}	
		set{
			PlayerPrefs.SetInt ("GAME_SAVE_COUNTER", value);
			PlayerPrefs.Save ();
		}
	}
	
	
	// Raksha Chakra Level
	public static int RakshaChakraLevel {
		get{
			// The stored key does not match the property name. Keep the key as is, or saved levels
			// stop being read.
			return PlayerPrefs.GetInt ("MAGNET_POWER_LEVEL");
		}	
		set{
			PlayerPrefs.SetInt ("MAGNET_POWER_LEVEL", value);
			PlayerPrefs.Save ();
		}
	}
	
	// Shoot obstacle power level
	public static int ShootObstaclePowerLevel {
		get{
			return PlayerPrefs.GetInt ("SHOOT_OBSTACLE_POWER_LEVEL");
		}	
		set{
			PlayerPrefs.SetInt ("SHOOT_OBSTACLE_POWER_LEVEL", value);
			PlayerPrefs.Save ();
		}
	}
	
	// ROOT Chakra Level
	public static int RootChakraLevel {
		get{
			// The stored key differs from the property name. Changing it would make existing saves
			// read 0.
			return PlayerPrefs.GetInt ("JUMP_POWER_LEVEL");
		}	
		set{
			PlayerPrefs.SetInt ("JUMP_POWER_LEVEL", value);
			PlayerPrefs.Save ();
		}
	}
	
	// HEART Chakra Level
	public static int HeartChakraLevel {
		get{
			// The key does not match the property name, as with the other chakra levels. It must
			// not be renamed.
			return PlayerPrefs.GetInt ("MULTIPLIER_POWER_LEVEL");
		}	
		set{
			PlayerPrefs.SetInt ("MULTIPLIER_POWER_LEVEL", value);
			PlayerPrefs.Save ();
		}
	}
	
	// Total collectibles collected
	public static int TotalCollectibleCollected {
		get{
			return PlayerPrefs.GetInt ("TOTAL_COLLECTIBLE_COLLECTED");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_COLLECTIBLE_COLLECTED", value);
			PlayerPrefs.Save ();
		}
	}
	
	
	public static int TotalAfricaItemsCollected {
		get{
			return PlayerPrefs.GetInt ("TOTAL_AFRICA_ITEMS_COLLECTED");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_AFRICA_ITEMS_COLLECTED", value);
			PlayerPrefs.Save ();
		}
	}
	
	public static int TotalRioItemsCollected {
		get{
			return PlayerPrefs.GetInt ("TOTAL_RIO_ITEMS_COLLECTED");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_RIO_ITEMS_COLLECTED", value);
			PlayerPrefs.Save ();
		}
	}
	
	public static int TotalLondonItemCollected {
		get{
			return PlayerPrefs.GetInt ("TOTAL_LONDON_ITEMS_COLLECTED");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_LONDON_ITEMS_COLLECTED", value);
			PlayerPrefs.Save ();
		}
	}
	public static int TotalItalyItemCollected {
		get{
			return PlayerPrefs.GetInt ("TOTAL_ITALY_ITEMS_COLLECTED");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_ITALY_ITEMS_COLLECTED", value);
			PlayerPrefs.Save ();
		}
	}
	public static int TotalUSAItemCollected {
		get{
			return PlayerPrefs.GetInt ("TOTAL_USA_ITEMS_COLLECTED");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_USA_ITEMS_COLLECTED", value);
			PlayerPrefs.Save ();
		}
	}
	public static int TotalIndiaItemCollected {
		get{
			return PlayerPrefs.GetInt ("TOTAL_INDIA_ITEMS_COLLECTED");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_INDIA_ITEMS_COLLECTED", value);
			PlayerPrefs.Save ();
		}
	}
	
	
	// Total Distance Travelled 
	public static int TotalDistanceTravelled {
		get{
			return PlayerPrefs.GetInt ("TOTAL_DISTANCE_TRAVELLED");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_DISTANCE_TRAVELLED", value);
			PlayerPrefs.Save ();
		}
	}
	
	// Next Bonus Distance per city
	public static int AfricaNextBonusDistance {
		get{
			// Each of the six cities has its own key, so updating one city's value leaves the
			// others unchanged.
			return PlayerPrefs.GetInt ("AFRICA_NEXT_BONUS_DISTANCE");
		}	
		set{
			PlayerPrefs.SetInt ("AFRICA_NEXT_BONUS_DISTANCE", value);
			PlayerPrefs.Save ();
		}
	}	
	public static int RioNextBonusDistance {
		get{
			return PlayerPrefs.GetInt ("RIO_NEXT_BONUS_DISTANCE");
		}	
		set{
			PlayerPrefs.SetInt ("RIO_NEXT_BONUS_DISTANCE", value);
			PlayerPrefs.Save ();
		}
	}	
	public static int LondonNextBonusDistance {
		get{
			return PlayerPrefs.GetInt ("LONDON_NEXT_BONUS_DISTANCE");
		}	
		set{
			PlayerPrefs.SetInt ("LONDON_NEXT_BONUS_DISTANCE", value);
			PlayerPrefs.Save ();
		}
	}	
	public static int ItalyNextBonusDistance {
		get{
			return PlayerPrefs.GetInt ("ITALY_NEXT_BONUS_DISTANCE");
		}	
		set{
			PlayerPrefs.SetInt ("ITALY_NEXT_BONUS_DISTANCE", value);
			PlayerPrefs.Save ();
		}
	}	
	public static int USANextBonusDistance {
		get{
			return PlayerPrefs.GetInt ("USA_NEXT_BONUS_DISTANCE");
		}	
		set{
			PlayerPrefs.SetInt ("USA_NEXT_BONUS_DISTANCE", value);
			PlayerPrefs.Save ();
		}
	}	
	public static int IndiaNextBonusDistance {
		get{
			return PlayerPrefs.GetInt ("INDIA_NEXT_BONUS_DISTANCE");
		}	
		set{
			PlayerPrefs.SetInt ("INDIA_NEXT_BONUS_DISTANCE", value);
			PlayerPrefs.Save ();
		}
	}	
	
	// Total Coins Collected 
	public static int TotalCoinsCollected {
		get{
			return PlayerPrefs.GetInt ("TOTAL_COINS_COLLECTED");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_COINS_COLLECTED", value);
			PlayerPrefs.Save ();
		}
	}
	public static int TotalPowerupsCollected {
		get{
			return PlayerPrefs.GetInt ("TOTAL_POWERUPS_COLLECTED");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_POWERUPS_COLLECTED", value);
			PlayerPrefs.Save ();
		}
	}
	public static int TotalLoseCounts {
		get{
			return PlayerPrefs.GetInt ("TOTAL_LOSE_COUNTS");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_LOSE_COUNTS", value);
			PlayerPrefs.Save ();
		}
	}
	public static int TotalJumpsCounts {
		get{
			return PlayerPrefs.GetInt ("TOTAL_JUMPS_COUNTS");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_JUMPS_COUNTS", value);
			PlayerPrefs.Save ();
		}
	}
	
	public static int TotalSlidesCounts {
		get{
			return PlayerPrefs.GetInt ("TOTAL_SLIDES_COUNTS");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_SLIDES_COUNTS", value);
			PlayerPrefs.Save ();
		}
	}
	
	// Total Correct Responces 
	public static int TotalCorrectTrivia {
		get{
			return PlayerPrefs.GetInt ("TOTAL_CORRECT_TRIVIA");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_CORRECT_TRIVIA", value);
			PlayerPrefs.Save ();
		}
	}
	
	// Total Distance with Mo 
	public static int TotalDistanceWithMo {
		get{
			return PlayerPrefs.GetInt ("TOTAL_DISTANCE_MO");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_DISTANCE_MO", value);
			PlayerPrefs.Save ();
		}
	}
	
	// Total Distance with KI 
	public static int TotalDistanceWithKi {
		get{
			return PlayerPrefs.GetInt ("TOTAL_DISTANCE_KI");
		}	
		set{
			PlayerPrefs.SetInt ("TOTAL_DISTANCE_KI", value);
			PlayerPrefs.Save ();
		}
	}
	// INTERSTITIAL INTERVAL
	public static int InterstitialInterval {
		get{
			// Until this key is written it reads 0, so any caller dividing or taking a modulo by
			// this value has to handle zero.
			return PlayerPrefs.GetInt ("INTERSTITIAL_INTERVAL");
		}	
		set{
			PlayerPrefs.SetInt ("INTERSTITIAL_INTERVAL", value);
			PlayerPrefs.Save ();
		}
	}
	
	
	public static int OverallPowerupsCollected {
		// Uses a different key from TotalPowerupsCollected, so the two counters are stored and
		// updated independently.
		get {
			return PlayerPrefs.GetInt ("OVERALL_POWERUPS_COLLECTED");
		}
		set {
			PlayerPrefs.SetInt ("OVERALL_POWERUPS_COLLECTED", value);
			PlayerPrefs.Save ();
		}
	}
	
	
	public static int OverallWins {
		get{
			return PlayerPrefs.GetInt ("OVERALL_WINS");
		}	
		set{
			PlayerPrefs.SetInt ("OVERALL_WINS", value);
			PlayerPrefs.Save ();
		}
	}
	
	public static int OverallLose {
		get{
			return PlayerPrefs.GetInt ("OVERALL_LOSE");
		}	
		set{
			PlayerPrefs.SetInt ("OVERALL_LOSE", value);
			PlayerPrefs.Save ();
		}
	}
	
	public static int OverallJumps {
		get{
			return PlayerPrefs.GetInt ("OVERALL_JUMPS");
		}	
		set{
			PlayerPrefs.SetInt ("OVERALL_JUMPS", value);
			PlayerPrefs.Save ();
		}
	}
	
	public static int OverallSlides {
		get{
			return PlayerPrefs.GetInt ("OVERALL_SLIDES");
		}	
		set{
			PlayerPrefs.SetInt ("OVERALL_SLIDES", value);
			PlayerPrefs.Save ();
		}
	}
	
	// For Level Wise Score
	public static void SetLevelScore(int LevelNumber, int Score){
		// Builds the key from the level number, so level 3 is stored under "LEVEL_3". Negative
		// numbers give keys such as "LEVEL_-1".
		PlayerPrefs.SetInt ("LEVEL_" + LevelNumber, Score);
		PlayerPrefs.Save ();
	}
	public static int GetLevelScore(int LevelNUmber){
		// Returns 0 for any level whose score was never set.
		return PlayerPrefs.GetInt ("LEVEL_" + LevelNUmber);
	}
	
	// For Level Wise Collectibles
	public static void SetLevelCollectibles(int LevelNumber, int TotalCollected){
		// Each level gets its own key, so level 7 maps to "LEVELCOLLECTIBLE_7".
		PlayerPrefs.SetInt ("LEVELCOLLECTIBLE_"  + LevelNumber, TotalCollected);
		PlayerPrefs.Save ();
	}
	public static int GetLevelCollectibles(int LevelNUmber){
		return PlayerPrefs.GetInt ("LEVELCOLLECTIBLE_" + LevelNUmber);
	}
	
	
	// For Level Wise Mission Status
	public static void SetMissionsCompleted (int levelno, bool state) {
		// There is no separator between prefix and number, so level 12 gives
		// "SET_MISSIONS_COMPLETED12". Because only one int is appended, two different levels never
		// share a key.
		PlayerPrefs.SetInt ("SET_MISSIONS_COMPLETED" + levelno, state ? 1 : 0);
		PlayerPrefs.Save ();
	}
	
	public static bool GetMissionsCompleted (int levelno) {
		// Reads false for an unset key or for any stored value other than 1.
		int tmp = PlayerPrefs.GetInt ("SET_MISSIONS_COMPLETED" + levelno);
		if (tmp == 1)
			return true;
		else {
			return false;
		}
	}
	public static void SetMission1Completed (int levelno, bool state) {
		// Each of the three missions has its own prefix, so completing mission 1 of a level leaves
		// that level's missions 2 and 3 and its overall missions flag unchanged.
		PlayerPrefs.SetInt ("IS_MISSION1_COMPLETED" + levelno, state ? 1 : 0);
		PlayerPrefs.Save ();
	}
	
	public static bool GetMission1Completed (int levelno) {
		// Gives true only if SetMission1Completed stored true for this same level number.
		int tmp = PlayerPrefs.GetInt ("IS_MISSION1_COMPLETED" + levelno);
		if (tmp == 1)
			return true;
		else {
			return false;
		}
	}
	
	public static void SetMission2Completed (int levelno, bool state) {
		PlayerPrefs.SetInt ("IS_MISSION2_COMPLETED" + levelno, state ? 1 : 0);
		PlayerPrefs.Save ();
	}
	
	public static bool GetMission2Completed (int levelno) {
		// Gives true only if SetMission2Completed stored true for this same level number.
		int tmp = PlayerPrefs.GetInt ("IS_MISSION2_COMPLETED" + levelno);
		if (tmp == 1)
			return true;
		else {
			return false;
		}
	}
	
	public static void SetMission3Completed (int levelno, bool state) {
		PlayerPrefs.SetInt ("IS_MISSION3_COMPLETED" + levelno, state ? 1 : 0);
		PlayerPrefs.Save ();
	}
	
	public static bool GetMission3Completed (int levelno) {
		// Gives true only if SetMission3Completed stored true for this same level number.
		int tmp = PlayerPrefs.GetInt ("IS_MISSION3_COMPLETED" + levelno);
		if (tmp == 1)
			return true;
		else {
			return false;
		}
	}
	
	
	public static void SetDealPurchaseStatus (string key, bool state) {
		// Stores one flag per key string under the "ISDEALPURCHASED_" prefix. This is separate
		// from the single IS_DEAL_PURCHASED flag behind IsDealPurchased, so setting one does not
		// change the other.
		PlayerPrefs.SetInt ("ISDEALPURCHASED_" + key, state ? 1 : 0);
		PlayerPrefs.Save ();
	}
	
	// City Wise Distance
	public static void SetCityDistance(string CityName, int Distance){
		// The city name is appended unchanged, so "Rio" is stored under "City_Rio". Reads must
		// pass exactly the same string.
		PlayerPrefs.SetInt ("City_"  + CityName, Distance);
		PlayerPrefs.Save ();
	}
	public static int GetCityDistance(string CityName){
		return PlayerPrefs.GetInt ("City_" + CityName);
	}
	
	// Level Wise Distance
	public static void SetLevelDistance(int LevelNo, int Distance){
		// These keys share the "LEVEL_" start with the score keys. Score keys have only digits
		// after it, so for level 3 "LEVEL_DISTANCE_3" and "LEVEL_3" stay distinct.
		PlayerPrefs.SetInt ("LEVEL_DISTANCE_"  + LevelNo, Distance);
		PlayerPrefs.Save ();
	}
	public static int GetLevelDistance(int LevelNo){
		return PlayerPrefs.GetInt ("LEVEL_DISTANCE_" + LevelNo);
	}
	
	
	// For Level Wise Locked/Unlocked
	public static void SetLevelUnlocked(int levelno, bool state){
		// A level that was never set reads as locked, because the getter returns false for an
		// unset key.
		PlayerPrefs.SetInt ("SET_LEVEL_UNLOCKED"  + levelno, state ? 1 : 0);
		PlayerPrefs.Save ();
	}	
	public static bool GetLevelUnlocked(int levelno){
		int tmp = PlayerPrefs.GetInt ("SET_LEVEL_UNLOCKED" + levelno);
		if (tmp == 1)
			return true;
		else {
			return false;
		}
	}
	
	// If level unlock animation shown ?? 
	public static void IsLevelUnlockAnimShown(int levelno, bool state){
		// This overload takes a bool and writes the flag. The one-argument overload with the same
		// name reads it, and the compiler picks between them by argument count.
		PlayerPrefs.SetInt ("Is_LEVEL_UNLCOK_ANIM_SHOWN"  + levelno, state ? 1 : 0);
		PlayerPrefs.Save ();
	}	
	public static bool IsLevelUnlockAnimShown(int levelno){
		// Reads false until the two-argument overload has stored true for this level.
		int tmp = PlayerPrefs.GetInt ("Is_LEVEL_UNLCOK_ANIM_SHOWN" + levelno);
		if (tmp == 1)
			return true;
		else {
			return false;
		}
	}
}
