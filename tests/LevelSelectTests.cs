/*
 * Covers Level Select, a list of level icons paged along y, and the Loading scene that leads into
 * Cities, each opened directly through Load rather than from Intro. Each test writes scores,
 * unlocks and the last played level into GameConstants before loading, because the scenes read
 * them as they start. It then checks icon texts, the list's y position (2 units a page), tween
 * state and which scene follows a tap.
 */
using AssemblyCSharp;
using Holoville.HOTween;
using UnityEngine;
using Xunit;

// Level Select and Loading.
public class LevelSelectTests : GameTest
{
	[Fact]
	public void IconsShowScoresLocksAndANewUnlockOnceAtTheLastPlayedPage()
	{
		GameConstants.SetLevelUnlocked(1, true);
		GameConstants.SetLevelScore(1, 120);
		GameConstants.SetLevelUnlocked(2, true);
		GameConstants.LastPlayedLevel = 12;
		Load("Level Select");
		LevelIcon one = Script<LevelIcon>("Level_1"), two = Script<LevelIcon>("Level_2"), three = Script<LevelIcon>("Level_3");
		// Level 1 with a score of 120 shows four digits, 0120. Level 2 is unlocked but unplayed,
		// so it shows 0000 with its lock still on, is already marked as having had its unlock
		// animation, and drops the lock within two seconds. Level 3 is locked, with no score and a
		// red channel of 150/255.
		Assert.Equal("0120", one.Score.text);
		Assert.Equal("0000", two.Score.text);
		Assert.True(two.LockIcon.gameObject.activeSelf);
		Assert.True(GameConstants.IsLevelUnlockAnimShown(2));
		Assert.True(three.LockIcon.gameObject.activeSelf);
		Assert.Equal("", three.Score.text);
		Assert.Equal(150 / 255f, three.LevelIconImage.color.r, 3);
		// LastPlayedLevel 12 opens the list at y = 4 before any swipe.
		Assert.Equal(4f, Find("Level Select").transform.localPosition.y);
		Engine.Run(2f);
		Assert.False(two.LockIcon.gameObject.activeSelf);
		Assert.True(three.LockIcon.gameObject.activeSelf);
		// After a reload level 2's lock stays off, so the unlock animation plays only once.
		Load("Level Select");
		Assert.False(Script<LevelIcon>("Level_2").LockIcon.gameObject.activeSelf);
	}

	[Fact]
	public void ANewlyReachedPageScrollsIntoViewBeforeSwipesCount()
	{
		GameConstants.SetLevelScore(10, 500);
		Load("Level Select");
		var list = Find("Level Select").transform;
		Assert.Equal(2f, list.localPosition.y);
		Gesture.Swipe(new Vector2(0f, -1f));
		Engine.Run(1.2f);
		Assert.Equal(4f, list.localPosition.y, 3);
		for (int i = 1; i <= 15; i++)
			GameConstants.SetLevelScore(i, 500);
		Load("Level Select");
		list = Find("Level Select").transform;
		var marker = Script<LevelSelect>("Level Select").Pagination[0].transform;
		// With levels 1–15 scored, the list and the first pagination marker open at (4, −0.4) and
		// move on a page by themselves to (6, −0.2). The marker moves 0.2 for every 2 units of the
		// list, which is why y = 10 below pairs with 0.2.
		Assert.Equal((4f, -0.4f), (list.localPosition.y, marker.localPosition.y));
		Engine.Run(1.2f);
		Assert.Equal(6f, list.localPosition.y, 3);
		Assert.Equal(-0.2f, marker.localPosition.y, 3);
		for (int i = 16; i <= 25; i++)
			GameConstants.SetLevelScore(i, 500);
		GameConstants.LastPlayedLevel = 25;
		Load("Level Select");
		Assert.Equal((10f, 0.2f), (Find("Level Select").transform.localPosition.y, Script<LevelSelect>("Level Select").Pagination[0].transform.localPosition.y));
	}

	[Fact]
	public void SwipesPageWithinTheFirstAndLastPageAndDropTheHint()
	{
		Load("Level Select");
		var list = Find("Level Select").transform;
		var hint = Script<LevelSelect>("Level Select").SwipeGesture;
		Assert.True(hint.activeSelf);
		// Swiping up on the first page leaves y at 0. Seven swipes down stop at 12, the last page,
		// with the hint hidden and no longer tweening, and one swipe up from there returns to 10.
		Gesture.Swipe(new Vector2(0f, 1f));
		Engine.Run(0.6f);
		Assert.Equal(0f, list.localPosition.y, 3);
		for (int i = 0; i < 7; i++)
		{
			Gesture.Swipe(new Vector2(0f, -1f));
			Engine.Run(0.6f);
		}
		Assert.Equal(12f, list.localPosition.y, 3);
		Assert.False(hint.activeSelf || HOTween.IsTweening(hint.transform));
		Gesture.Swipe(new Vector2(0f, 1f));
		Engine.Run(0.6f);
		Assert.Equal(10f, list.localPosition.y, 3);
	}

	[Fact]
	public void OpeningALevelSetsTheCityOfItsGroupUnlessItIsLocked()
	{
		Load("Level Select");
		// Level 9 is locked at this point, so the tap only records it as LastPlayedLevel and the
		// scene stays on Level Select.
		Tap("Level_9");
		Engine.Frame();
		Assert.Equal("Level Select", Engine.sceneName);
		Assert.Equal(9, GameConstants.LastPlayedLevel);
		// Each pair of neighbouring levels (5 and 6, 30 and 31) opens Cities with a different
		// city, so each level's group is checked at its edge.
		foreach (var (level, city) in new[] { (5, "NewYork"), (6, "Paris"), (30, "Sydney"), (31, "Rome") })
		{
			GameConstants.SetLevelUnlocked(level, true);
			Load("Level Select");
			Tap("Level_" + level);
			Engine.Frame();
			Assert.Equal("Cities", Engine.sceneName);
			Assert.Equal(city, LevelSelect.CurrentCity);
			Assert.Equal(level, GameConstants.LastPlayedLevel);
		}
	}

	[Fact]
	public void EnergyTutorialSpendsFiveEnergyThenOpensLevelOne()
	{
		GameConstants.EnergyLevel = 100;
		GameConstants.SetLevelUnlocked(1, true);
		Load("Level Select");
		var levelSelect = Script<LevelSelect>("Level Select");
		// With the tutorial not over, the button spends 5 energy and opens the energy meter
		// tutorial, its bar moved to x = −1.62 and 855 wide; once IsTutorialOver is set, the same
		// button goes straight to Cities with level 1 chosen.
		Tap("ShowEnergyTut");
		Engine.Run(1.5f);
		Assert.Equal(95, GameConstants.EnergyLevel);
		Assert.True(levelSelect.EnergyMeterTut.activeSelf);
		Assert.Equal(-1.62f, levelSelect.EnergyBar.transform.parent.localPosition.x, 3);
		Assert.Equal(855f, levelSelect.EnergyBar.dimensions.x);
		Assert.All(levelSelect.EnergyMeterPercentage, t => Assert.Equal("95%", t.text));
		GameConstants.IsTutorialOver = true;
		Tap("ShowEnergyTut");
		Engine.Frame();
		Assert.Equal("Cities", Engine.sceneName);
		Assert.Equal(1, LevelSelect.LevelNo);
	}

	[Fact]
	public void StoreHomeAndEscapeFadeToTheirScenes()
	{
		GameConstants.RootChakraLevel = GameConstants.RakshaChakraLevel = GameConstants.HeartChakraLevel = GameConstants.ShootObstaclePowerLevel = 1;
		Load("Level Select");
		Tap("Store");
		Engine.Run(0.5f);
		Assert.Equal("Store", Engine.sceneName);
		// Store records Level Select as the scene to return to.
		Assert.Equal("Level Select", Store.BackSceneName);
		Load("Level Select");
		Tap("Home");
		Engine.Run(0.5f);
		Assert.Equal("Intro", Engine.sceneName);
		Load("Level Select");
		Escape();
		Engine.Run(0.5f);
		Assert.Equal("Intro", Engine.sceneName);
	}

	[Fact]
	public void LoadingPulsesThenATapShowsTheLoadingLineAndLoadsCities()
	{
		Load("Loading", 0.5f);
		var loading = Script<Loading>("Loading");
		// Half a second in, the text's pulse has scaled it above 1.01; a tap stops the pulse,
		// disables its button and shows Loading..., and Cities loads on the next frame.
		Assert.True(loading.LoadingText.transform.localScale.x > 1.01f);
		Tap("LoadingText");
		Assert.Equal("Loading...", loading.LoadingText.text);
		Assert.False(loading.LoadingText.GetComponent<tk2dButton>().enabled);
		Assert.False(HOTween.IsTweening(loading.LoadingText.transform));
		Engine.Frame();
		Assert.Equal("Cities", Engine.sceneName);
		GameConstants.CurrentLanguage = "Hindi";
		Load("Loading");
		loading = Script<Loading>("Loading");
		Tap("LoadingText");
		// In Hindi the loading line is some other, non-empty text.
		Assert.NotEqual("Loading...", loading.LoadingText.text);
		Assert.NotEmpty(loading.LoadingText.text);
	}
}
