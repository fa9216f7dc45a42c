/*
 * Drives the in-game scripts by setting the static level and player state, building or loading
 * scene objects, stepping the engine by frames or seconds, and then checking positions, active
 * flags and saved values. City writes the city and level into LevelSelect before it loads
 * "Cities", so the scene's start-up code reads them. Piece, Pavement and ObstacleSet fill in an
 * object's fields before the object is woken or cloned, so each script starts fully wired. Static
 * flags such as Player.GameSpeed are shared between tests, and each test sets the ones it depends
 * on.
 */
using System.Linq;
using AssemblyCSharp;
using Holoville.HOTween;
using UnityEngine;
using Xunit;

// The play-scene scripts, with the player's state given as the player's own logic would set it.
public class PlaySceneTests : GameTest
{
	/// <summary>
	/// Returns the static CameraFollow instance that the loaded scene registers; "All" is the city
	/// value the tests use for a run that places no city clone.
	/// </summary>
	static CameraFollow City(string city, int level)
	{
		LevelSelect.CurrentCity = city;
		LevelSelect.LevelNo = level;
		Load("Cities");
		return CameraFollow.CamFollow;
	}

	/// <summary>
	/// The component is added while the object is still asleep, and the caller must wake it after
	/// wiring references such as FrontPavement.
	/// </summary>
	static T Piece<T>(string name, float z) where T : Component
	{
		var piece = Scenes.Asleep(name);
		piece.transform.position = new Vector3(0f, 0f, z);
		return piece.AddComponent<T>();
	}

	/// <summary>
	/// Each of the three building sets holds one child object, so a set's visibility can be checked
	/// through Sets[0].activeSelf.
	/// </summary>
	static Pavements Pavement(string name, float z, Transform front)
	{
		var pavement = Piece<Pavements>(name, z);
		pavement.FrontPavement = front;
		pavement.BuildSets = Enumerable.Range(0, 3).Select(i => new Pavements.BuildingSets { Sets = new[] { Scenes.Add<Transform>("Set" + i, pavement.gameObject).gameObject } }).ToArray();
		Scenes.Wake(pavement.gameObject);
		return pavement;
	}

	/// <summary>
	/// Searches direct children only and returns null when none matches, which is how the tests
	/// detect that an obstacle set was removed.
	/// </summary>
	static GameObject Child(Component piece, string name) { return piece.transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name); }

	/// <summary>
	/// Builds three inactive coin patterns with one coin each and two powerup positions whose glow
	/// is already playing, then returns a clone, so the clone's enable code is what runs.
	/// </summary>
	static GameObject ObstacleSet()
	{
		var set = Scenes.Prefab("Set");
		var obstacles = set.AddComponent<Obstacles>();
		obstacles.CoinPatterns = Enumerable.Range(0, 3).Select(i =>
		{
			var pattern = Scenes.Add<Transform>("Pattern" + i, set);
			Scenes.Add<Transform>("Coin", pattern.gameObject);
			pattern.gameObject.SetActive(false);
			return pattern;
		}).ToArray();
		obstacles.PowerupsPositions = Enumerable.Range(0, 2).Select(i =>
		{
			var position = Scenes.Add<MeshFilter>("Position" + i, set);
			Scenes.Add<ParticleSystem>("Glow", position.gameObject).Play();
			return position;
		}).ToArray();
		return (GameObject)UnityEngine.Object.Instantiate(set);
	}

	/// <summary>
	/// Placed at z 20; the blast assertion in the solar test depends on that position.
	/// </summary>
	static Collider Obstacle(string tag)
	{
		var go = new GameObject("Obstacle") { tag = tag };
		go.transform.position = new Vector3(1f, 0f, 20f);
		return go.AddComponent<BoxCollider>();
	}

	[Fact]
	public void CameraFollowPlacesTheCityOfTheLevelAndSavesItsMissionItem()
	{
		City("Rio", 12);
		Assert.NotNull(Find("Rio(Clone)"));
		Assert.Equal("PowerUpChakra3", GameConstants.MissionItemName);
		// A marker value: if "All" mode overwrote the mission item, the last assertion would fail.
		GameConstants.MissionItemName = "kept";
		City("All", 12);
		Assert.DoesNotContain(Scenes.All(), o => o.name.EndsWith("(Clone)"));
		Assert.Equal("kept", GameConstants.MissionItemName);
	}

	[Fact]
	public void MissionItemsFollowTheLevelGroups()
	{
		// Each pair is a level and the chakra number expected for it; the city is reloaded for
		// every level so each one recomputes the item.
		foreach (var (level, item) in new[] { (1, 1), (10, 2), (11, 3), (16, 4), (21, 1), (22, 2), (23, 3), (30, 4), (35, 2) })
		{
			City("Paris", level);
			Assert.Equal("PowerUpChakra" + item, GameConstants.MissionItemName);
		}
	}

	[Fact]
	public void CameraTrailsTheTargetAtDistanceAndDampedHeight()
	{
		var follow = City("All", 1);
		var target = Player.PlayerGO.transform;
		Engine.Run(5f);
		// Five seconds is long enough for the damping to settle, so the camera rests 10 behind the
		// target and about 5 above it.
		Assert.Equal(-10f, follow.transform.position.z, 2);
		Assert.Equal(5f, follow.transform.position.y, 1);
		target.position = new Vector3(0f, 0f, 100f);
		Engine.Frame();
		// After one frame the camera is already at 100 − 10 = 90, so the distance on z is not
		// damped, unlike the height.
		Assert.Equal(90f, follow.transform.position.z, 2);
		Vector3 look = follow.transform.rotation * Vector3.forward, toTarget = target.position + Vector3.up * 2.5f - follow.transform.position;
		// Matching the y component of the look direction to the normalized y of the offset shows
		// that the camera aims at the point 2.5 above the target.
		Assert.Equal(toTarget.y / toTarget.magnitude, look.y, 2);
		// With true the coroutine lowers the height to at most 1 within a second; with false it
		// raises it back to at least 1.8 within half a second.
		follow.StartCoroutine("BringDownCamera", true);
		Engine.Run(1f);
		Assert.True(follow.height <= 1f);
		follow.StartCoroutine("BringDownCamera", false);
		Engine.Run(0.5f);
		Assert.True(follow.height >= 1.8f);
	}

	[Fact]
	public void CityTrackGetsObstaclesWithinFiftyAndMovesAheadOfItsFrontPieceAtMinusFifty()
	{
		// The test looks for a clone of the entry named "Obstacles" under the pavement.
		City("NewYork", 1).Obstacles = new[] { Scenes.Prefab("Unused"), Scenes.Prefab("Obstacles") };
		// With the tutorial over, pieces get real obstacle sets instead of the empty object seen
		// in the tutorial test.
		GameConstants.IsTutorialOver = true;
		Player.GameSpeed = 1f;
		var front = new GameObject("Front").transform;
		front.position = new Vector3(0f, 0f, 100f);
		var pavement = Pavement("Piece 2", 60f, front);
		Engine.Run(0.3f);
		// From 60 to 45 is 15 units in 0.3 s at speed 1, which is 50 units per second per unit of
		// GameSpeed, the same rate the flying-stars test shows.
		Assert.Equal(45f, pavement.transform.position.z, 3);
		Assert.NotNull(Child(pavement, "Obstacles(Clone)"));
		// Exactly one of the three building sets gets hidden.
		Assert.Equal(1, pavement.BuildSets.Count(s => !s.Sets[0].activeSelf));
		Engine.Run(2f);
		// After moving behind −50 the piece is placed ahead of the front piece at 100; the range
		// allows for the frame on which the crossing happens.
		Assert.InRange(pavement.transform.position.z, 140f, 155.78f);
		// The obstacle clone is gone once the piece has been moved ahead.
		Assert.Null(Child(pavement, "Obstacles(Clone)"));
	}

	[Fact]
	public void TrackPiecesGetAnEmptySetInTheTutorialAndNoneOnTheFirstPiece()
	{
		City("NewYork", 1);
		// Speed 0 keeps both pieces in place, so only what they receive at start-up is checked.
		Player.GameSpeed = 0f;
		var front = new GameObject("Front").transform;
		Pavements first = Pavement("Piece 1", 40f, front), second = Pavement("Piece 2", 40f, front);
		Engine.Run(0.1f);
		// The two pieces differ only in name: "Piece 1" gets no empty set and "Piece 2" gets one.
		Assert.Null(Child(first, "New Game Object"));
		Assert.NotNull(Child(second, "New Game Object"));
	}

	[Fact]
	public void AllModePiecesKeepTheirPlaceAndSets()
	{
		City("All", 1);
		Player.GameSpeed = 1f;
		var pavement = Pavement("Piece 2", 40f, new GameObject("Front").transform);
		Engine.Run(0.1f);
		// Even at speed 1 an "All" mode piece does not move, and all of its building sets stay
		// visible.
		Assert.Equal(40f, pavement.transform.position.z);
		Assert.NotNull(Child(pavement, "New Game Object"));
		Assert.All(pavement.BuildSets, s => Assert.True(s.Sets[0].activeSelf));
	}

	[Fact]
	public void EndlessTrackBringsUpTheNextPieceHidesItselfAndIsPlacedAheadWhenReenabled()
	{
		Player.GameSpeed = 1f;
		// Movement is held off while the pieces are woken and starts once the flag is set.
		Player.IsGameStarted = false;
		var front = new GameObject("Front").transform;
		PavementsEndless piece = Piece<PavementsEndless>("Piece", -190f), next = Piece<PavementsEndless>("Next", 0f);
		piece.FrontPavement = front;
		piece.BackPavement = next.transform;
		next.FrontPavement = next.BackPavement = piece.transform;
		Scenes.Wake(piece.gameObject);
		Player.IsGameStarted = true;
		Engine.Run(0.3f);
		Assert.True(next.gameObject.activeSelf);
		Assert.True(piece.gameObject.activeSelf);
		// By then the next piece is active and has been moved into this band.
		Assert.InRange(next.transform.position.z, 60f, 78.59f);
		Engine.Run(2f);
		Assert.False(piece.gameObject.activeSelf);
		piece.gameObject.SetActive(true);
		// This is checked right after SetActive, with no frame in between, so the enable handler
		// itself places the piece.
		Assert.Equal(278.59f, piece.transform.position.z, 3);
	}

	[Fact]
	public void ObstacleSetsShowSpinningCoinsAndOneAskedPowerupThenResetOnDisable()
	{
		City("All", 1);
		// The request is on and no chakra exists, so the clone should spawn exactly one powerup.
		Player.ShouldSpawnPowerup = true;
		Player.IsChakraSpawned = false;
		var set = ObstacleSet();
		var obstacles = set.GetComponent<Obstacles>();
		var coins = obstacles.CoinPatterns.Where(p => p.gameObject.activeSelf).SelectMany(p => p.Cast<Transform>()).ToArray();
		Assert.NotEmpty(coins);
		// Coins in the active patterns are being tweened by HOTween as soon as the set is cloned.
		Assert.All(coins, c => Assert.True(HOTween.IsTweening(c)));
		// Spawning clears the request flag, so the next set will not spawn another powerup.
		Assert.False(Player.ShouldSpawnPowerup);
		var chakra = Scenes.All().Single(o => o.name.StartsWith("PowerUpChakra"));
		Assert.Contains(chakra.transform.parent, obstacles.PowerupsPositions.Select(p => p.transform));
		Engine.Run(1f);
		Assert.NotEqual(0f, coins[0].localRotation.eulerAngles.y);
		Player.IsChakraSpawned = true;
		// One frame after IsChakraSpawned turns true, the spawned chakra is hidden.
		Engine.Frame();
		Assert.False(chakra.activeSelf);
		// Disabling the set resets it: patterns hidden, coin tweens stopped, powerup positions
		// hidden or their glow stopped.
		set.SetActive(false);
		Assert.All(obstacles.CoinPatterns, p => Assert.False(p.gameObject.activeSelf));
		Assert.DoesNotContain(coins, c => HOTween.IsTweening(c));
		Assert.All(obstacles.PowerupsPositions, p => Assert.False(p.gameObject.activeSelf || p.gameObject.GetComponentInChildren<ParticleSystem>().isPlaying));
		Player.ShouldSpawnPowerup = true;
		Player.IsChakraSpawned = false;
		set.SetActive(true);
		// With the flags reset, enabling the set again spawns an active chakra.
		Assert.Contains(Scenes.All(), o => o.name.StartsWith("PowerUpChakra") && o.activeInHierarchy);
	}

	[Fact]
	public void APowerupSpawnsOnlyWhenAskedAndNoneIsSpawned()
	{
		City("All", 1);
		Player.ShouldSpawnPowerup = false;
		Player.IsChakraSpawned = false;
		ObstacleSet();
		Player.ShouldSpawnPowerup = true;
		Player.IsChakraSpawned = true;
		ObstacleSet();
		Assert.DoesNotContain(Scenes.All(), o => o.name.StartsWith("PowerUpChakra"));
		// When a chakra already exists, the request is left set instead of being used up.
		Assert.True(Player.ShouldSpawnPowerup);
	}

	[Fact]
	public void TheMagnetPullsCoinsWithinTenTowardThePlayer()
	{
		var player = Scenes.Asleep("Player");
		player.AddComponent<Player>();
		Coins near = Piece<Coins>("Near", 5f), far = Piece<Coins>("Far", 12f);
		Scenes.Wake(player, near.gameObject, far.gameObject);
		Player.IsMagnetActive = true;
		Engine.Run(0.1f);
		// The coin at 5 moves 1.5 toward the player in 0.1 s; the one at 12 is beyond 10 and
		// stays.
		Assert.Equal(3.5f, near.transform.position.z, 3);
		Assert.Equal(12f, far.transform.position.z);
		Player.IsMagnetActive = false;
		Engine.Run(0.1f);
		// Turning the magnet off stops the pull but does not move the coin back.
		Assert.Equal(3.5f, near.transform.position.z, 3);
	}

	[Fact]
	public void FlyingStarsMoveBackByTheGameSpeed()
	{
		Player.GameSpeed = 0.5f;
		var stars = Piece<FlyStarPattern>("Stars", 0f);
		Scenes.Wake(stars.gameObject);
		Engine.Run(0.2f);
		// 0.5 × 0.2 s × 50 = 5 units moved backwards along z.
		Assert.Equal(-5f, stars.transform.position.z, 3);
	}

	[Fact]
	public void TouchedObstaclesAreRemovedAndTheSweepReachesFiftyOnlyWhenBothMissionsAreDone()
	{
		var flyer = new GameObject("Flyer").AddComponent<DestructionWhileFlying>();
		Collider hit = Obstacle("Obstacles"), other = Obstacle("Untagged");
		// SendMessage calls the trigger handler directly; only the collider tagged "Obstacles" is
		// hidden.
		flyer.SendMessage("OnTriggerEnter", hit);
		flyer.SendMessage("OnTriggerEnter", other);
		Assert.False(hit.gameObject.activeSelf);
		Assert.True(other.gameObject.activeSelf);
		// The sweep reads the missions of the current level, so level 4 is set before its flags.
		LevelSelect.LevelNo = 4;
		GameConstants.SetMission1Completed(4, true);
		var sweep = new GameObject("Sweep").AddComponent<RemoveObstacles>();
		hit = Obstacle("Obstacles");
		sweep.SendMessage("OnTriggerEnter", hit);
		Assert.False(hit.gameObject.activeSelf);
		Engine.Run(1f);
		Assert.False(sweep.gameObject.activeSelf);
		// With only mission 1 done, the sweep stops at local z 15 and hides itself within a
		// second.
		Assert.Equal(15f, sweep.transform.localPosition.z, 3);
		GameConstants.SetMission2Completed(4, true);
		sweep.gameObject.SetActive(true);
		Engine.Run(1f);
		Assert.False(sweep.gameObject.activeSelf);
		// With both missions done, the re-enabled sweep reaches 50.
		Assert.Equal(50f, sweep.transform.localPosition.z, 3);
	}

	[Fact]
	public void WithSolarPowerATouchedObstacleIsShotAndBlasted()
	{
		var hand = Scenes.Asleep("Hand");
		var shoot = hand.AddComponent<ShootObstacles>();
		shoot.ObstacleBlast = Scenes.Prefab("Blast").AddComponent<ParticleSystem>();
		shoot.ShootPower1 = Scenes.Add<tk2dSprite>("Ray", hand);
		shoot.PowerInHand = Scenes.Add<Transform>("Power", hand).gameObject;
		shoot.PlayerAnimations = hand.AddComponent<Animation>();
		Scenes.Wake(hand);
		var target = Obstacle("Obstacles");
		// A second BoxCollider is added so the test can check that every one of them is turned
		// off, not just the first.
		target.gameObject.AddComponent<BoxCollider>();
		Player.IsSolarActive = false;
		shoot.SendMessage("OnTriggerEnter", target);
		// Without solar power the touch does nothing.
		Assert.True(target.enabled);
		Player.IsSolarActive = true;
		shoot.SendMessage("OnTriggerEnter", target);
		Assert.All(target.GetComponents<BoxCollider>(), c => Assert.False(c.enabled));
		Assert.False(shoot.PowerInHand.activeSelf);
		Assert.Equal("ShootEnd", shoot.PlayerAnimations.playing);
		Engine.Run(0.6f);
		// 0.6 s later the obstacle is gone and the blast clone plays at the obstacle's z of 20.
		Assert.False(target.gameObject.activeSelf);
		var blast = Find("Blast(Clone)").GetComponent<ParticleSystem>();
		Assert.True(blast.isPlaying);
		Assert.Equal(20f, blast.transform.position.z);
		Assert.Equal("ShootStart", shoot.PlayerAnimations.playing);
		Assert.True(shoot.PowerInHand.activeSelf);
		Assert.False(shoot.ShootPower1.gameObject.activeSelf);
	}

	[Fact]
	public void GameOverShowsTheScoresReloadsGamePlayAndItsButtonsResetTime()
	{
		GameConstants.HighScore = 900;
		Player.score = 42;
		Player.StarCounts = 7;
		// Builds a fresh screen and runs one frame so its start-up code writes the three texts.
		GameOver Screen()
		{
			var root = Scenes.Asleep("GameOver");
			var over = root.AddComponent<GameOver>();
			over.Score = Scenes.Add<tk2dTextMesh>("Score", root);
			over.Highscore = Scenes.Add<tk2dTextMesh>("Highscore", root);
			over.Coins = Scenes.Add<tk2dTextMesh>("Coins", root);
			Scenes.Wake(root);
			Engine.Frame();
			return over;
		}
		var screen = Screen();
		Assert.Equal(new[] { "score: 42", "High Score: 900", "Coins: 7" }, new[] { screen.Score.text, screen.Highscore.text, screen.Coins.text });
		// After 2.1 s the screen loads "GamePlay" by itself.
		Engine.Run(2.1f);
		Assert.Equal("GamePlay", Engine.sceneName);
		foreach (var (button, scene) in new[] { ("Home", "Home"), ("Replay", "GetAway") })
		{
			screen = Screen();
			// Time is frozen first so the test can see that each button sets timeScale back to 1.
			Time.timeScale = 0f;
			screen.SendMessage(button);
			Assert.Equal(1f, Time.timeScale);
			// The scene change takes effect after a frame; "Replay" leads to "GetAway".
			Engine.Frame();
			Assert.Equal(scene, Engine.sceneName);
		}
	}

	[Fact]
	public void LevelRulesGiveTheCoinTargetObjectivesAndStoryLine()
	{
		foreach (var (level, coins) in new[] { (21, 550), (22, 600), (35, 950) })
		{
			LevelSelect.LevelNo = level;
			Missions.SetAcheivements();
			// The coin target is also written as the text of mission 1.
			Assert.Equal(coins, Missions.MsnCoins);
			Assert.Equal(coins.ToString(), GameConstants.Mission1Text);
		}
		LevelSelect.LevelNo = 36;
		Missions.SetAcheivements();
		Assert.Equal(0, Missions.MsnCoins);
		// Level 36 gives a target of 0 and leaves the mission text at the previous level's "950".
		Assert.Equal("950", GameConstants.Mission1Text);
		Objectives.Objective1 = "old";
		Objectives.LevelObjective("3");
		// Objective "3" leaves both objective texts empty.
		Assert.Equal("", Objectives.Objective1 + Objectives.Objective2);
		var dialogs = new GameObject("Dialogs").AddComponent<Dialogs>();
		Assert.Equal("Birds have located the Fawn, let's go and collect it.", dialogs.ShowDialogs(5));
		// Dialog 6 returns an empty string.
		Assert.Equal("", dialogs.ShowDialogs(6));
	}
}
