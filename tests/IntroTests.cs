using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

// The Splash start and the Intro menu.
public class IntroTests : GameTest
{
	[Fact]
	public void FirstLaunchSavesTheDefaultsAndFadesThroughTheLogosToIntro()
	{
		Engine.LoadScene("Splash");
		GameObject first = Find("ObdebexLogo"), second = Find("UDLogo"), third = Find("IPLogo");
		int secondAt = 0, thirdAt = 0;
		// The 2000-frame cap ends the loop even if Splash never moves on, and the scene assert
		// after it then fails.
		while (Engine.sceneName == "Splash" && Engine.frameCount < 2000)
		{
			Engine.Frame();
			// A value of 0 means the logo has not yet been seen active, so each variable keeps the
			// first frame on which its logo appeared.
			secondAt = secondAt == 0 && second.activeSelf ? Engine.frameCount : secondAt;
			thirdAt = thirdAt == 0 && third.activeSelf ? Engine.frameCount : thirdAt;
		}
		Assert.Equal("Intro", Engine.sceneName);
		// Because 0 stands for never shown, a lower bound of 1 with an upper bound of thirdAt − 1
		// fails both when the second logo never shows and when it shows no earlier than the third.
		Assert.InRange(secondAt, 1, thirdAt - 1);
		Assert.False(first.activeSelf);
		Assert.Contains("Started first game", log.ToString());
		Assert.Equal(100, GameConstants.EnergyLevel);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { GameConstants.RakshaChakraLevel, GameConstants.ShootObstaclePowerLevel, GameConstants.RootChakraLevel, GameConstants.HeartChakraLevel });
		Assert.True(GameConstants.IsSoundEnabled);
		Assert.Equal("Ki", GameConstants.CurrentCharacter);
		Assert.False(GameConstants.IsTutorialOver);
		Assert.All(new[] { GameConstants.AfricaNextBonusDistance, GameConstants.RioNextBonusDistance, GameConstants.LondonNextBonusDistance,
			GameConstants.ItalyNextBonusDistance, GameConstants.USANextBonusDistance, GameConstants.IndiaNextBonusDistance }, d => Assert.Equal(100, d));
		Assert.True(GameConstants.GetLevelUnlocked(1));
		Assert.Equal("English", GameConstants.CurrentLanguage);
		Assert.Equal(5, GameConstants.InterstitialInterval);
		Assert.Equal(1, GameConstants.PlayCounter);
	}

	[Fact]
	public void LaterLaunchKeepsTheSavedValuesAndClearsTheTutorialFlags()
	{
		// These values stand for an earlier run's saves: the launch must count this run (3 becomes
		// 4), keep the energy, clear both tutorial flags and skip the first-game path.
		GameConstants.PlayCounter = 3;
		GameConstants.EnergyLevel = 40;
		GameConstants.IsFlyingTutShown = true;
		GameConstants.IsMagnetTutShown = true;
		Load("Splash");
		Assert.Equal(4, GameConstants.PlayCounter);
		Assert.Equal(40, GameConstants.EnergyLevel);
		Assert.False(GameConstants.IsFlyingTutShown || GameConstants.IsMagnetTutShown);
		Assert.DoesNotContain("Started first game", log.ToString());
	}

	[Fact]
	public void SoundToggleFlipsTheFlagTheSpriteAndTheMusic()
	{
		Launch();
		var intro = Script<Intro>("Intro");
		// Btn_Sound1 marks sound on and Btn_Sound2 marks it off; turning sound back on must leave
		// the music both playing and unmuted.
		Assert.Equal("Btn_Sound1", intro.SoundBtn.spriteName);
		Tap("SoundToggle");
		Assert.False(GameConstants.IsSoundEnabled);
		Assert.Equal("Btn_Sound2", intro.SoundBtn.spriteName);
		Assert.False(intro.AudSrc.isPlaying);
		Tap("SoundToggle");
		Assert.True(GameConstants.IsSoundEnabled);
		Assert.Equal("Btn_Sound1", intro.SoundBtn.spriteName);
		Assert.True(intro.AudSrc.isPlaying && !intro.AudSrc.mute);
	}

	[Fact]
	public void SwipesSlideTheCharactersAndSaveTheChoice()
	{
		Launch();
		var intro = Script<Intro>("Intro");
		// Two left swipes from the default Ki land on Mo; the choice is checked before any Run, so
		// it is stored at the swipe while the slide takes up to half a second.
		Gesture.Swipe(new Vector2(-1f, 0f));
		Gesture.Swipe(new Vector2(-1f, 0f));
		Assert.Equal("Mo", GameConstants.CurrentCharacter);
		Engine.Run(0.5f);
		// The characters sit 2 units apart: the chosen one slides to x = 0, Ki moves off to −2 on
		// a left swipe, and Mo waits at +2 after a right one.
		Assert.Equal(0f, intro.MoCharacter.transform.localPosition.x, 3);
		Assert.Equal(-2f, intro.KiCharacter.transform.localPosition.x, 3);
		Gesture.Swipe(new Vector2(1f, 0f));
		Engine.Run(0.5f);
		Assert.Equal("Ki", GameConstants.CurrentCharacter);
		Assert.Equal(2f, intro.MoCharacter.transform.localPosition.x, 3);
		Assert.Equal(0f, intro.KiCharacter.transform.localPosition.x, 3);
	}

	[Fact]
	public void StoryAsksForSignInOnceThenPlaysTheDialoguesAndFadesToLevelSelect()
	{
		Launch();
		var intro = Script<Intro>("Intro");
		// The first tap only asks for Play Games sign-in and sets DidAskedForGPSLogin without
		// opening the story; 0.1 s later the sign-in has connected, so the second tap opens
		// StoryPanel.
		Tap("Story");
		Assert.True(GameConstants.DidAskedForGPSLogin);
		Assert.False(intro.StoryPanel.activeSelf);
		Engine.Run(0.1f);
		Assert.True(UDServices.IsGPSConnected());
		Tap("Story");
		Engine.Run(0.5f);
		Assert.True(intro.StoryPanel.activeSelf);
		// Yama's dialogue slides in to x = −0.45; NextDialogue sends it out to −4, brings the
		// chakra dialogue to 0.79 and sets ChangeDialogue's value to StartStory, whose tap reaches
		// Level Select within a second.
		Assert.Equal(-0.45f, intro.YamaDialogue.transform.localPosition.x, 3);
		Tap("NextDialogue");
		Engine.Run(0.5f);
		Assert.Equal(-4f, intro.YamaDialogue.transform.localPosition.x, 3);
		Assert.Equal(0.79f, intro.ChakraDialogue.transform.localPosition.x, 3);
		Assert.Equal("StartStory", intro.ChangeDialogue.value);
		Tap("StartStory");
		Engine.Run(1f);
		Assert.Equal("Level Select", Engine.sceneName);
	}

	[Fact]
	public void EndlessIsLockedUntilLevelTenThenSpendsFiveEnergyAndLoadsLoading()
	{
		Launch();
		var intro = Script<Intro>("Intro");
		Tap("Endless");
		Assert.True(intro.LockedEndlessPopup.activeSelf);
		Tap("HideLockedEndless");
		Assert.False(intro.LockedEndlessPopup.activeSelf);
		GameConstants.SetLevelUnlocked(10, true);
		// 4 energy is one short of the 5 that Endless costs, so the tap spends nothing and the
		// scene is still Intro a second later.
		GameConstants.EnergyLevel = 4;
		Tap("Endless");
		Engine.Run(1f);
		Assert.Equal(4, GameConstants.EnergyLevel);
		Assert.Equal("Intro", Engine.sceneName);
		GameConstants.EnergyLevel = 100;
		// From 100 the tap spends 5 at once, which shows as 95% in every label and as a bar 855
		// wide; after the fade, Loading opens with the city set to All and Endless queued as the
		// scene to load.
		Tap("Endless");
		Engine.Run(0.1f);
		Assert.Equal(95, GameConstants.EnergyLevel);
		Assert.Equal(855f, intro.EnergyBar.dimensions.x);
		Assert.All(intro.EnergyMeterPercentage, t => Assert.Equal("95%", t.text));
		Engine.Run(1f);
		Assert.Equal("Loading", Engine.sceneName);
		Assert.Equal("All", LevelSelect.CurrentCity);
		Assert.Equal("Endless", Loading.LoadThisScene);
	}

	[Fact]
	public void TrophyScreenTicksTheTrophiesThatTheSavedTotalsReach()
	{
		Launch();
		var intro = Script<Intro>("Intro");
		// The totals are read when the screen opens, so 5000 distance and 15000 coins tick only
		// trophies 0, 1, 7 and 8 of the 19. Reopening after a level-25 score of 300 adds trophy 16
		// and leaves 17 with no sprite.
		GameConstants.TotalDistanceTravelled = 5000;
		GameConstants.TotalCoinsCollected = 15000;
		Tap("ShowTrophyScreen");
		Assert.True(intro.TrophyScreen.activeSelf);
		Assert.Equal(new[] { 0, 1, 7, 8 }, Enumerable.Range(0, 19).Where(i => intro.Trophies[i].spriteName == "Green tick"));
		GameConstants.SetLevelScore(25, 300);
		Tap("ShowTrophyScreen");
		Assert.Equal("Green tick", intro.Trophies[16].spriteName);
		Assert.Null(intro.Trophies[17].spriteName);
		Tap("HideTrophyScreen");
		Assert.False(intro.TrophyScreen.activeSelf);
	}

	[Fact]
	public void LeaderboardAndAchievementsSignInFirstThenShowTheirScreens()
	{
		Launch();
		// The first tap only starts sign-in, which the log line shows; once 0.1 s has let it
		// finish, both buttons open their screens straight away.
		Tap("OpenAchievementUI");
		Assert.Contains("Play Games: signing in", log.ToString());
		Engine.Run(0.1f);
		Tap("ShowLB");
		Tap("OpenAchievementUI");
		Assert.Contains("Play Games: leaderboards screen", log.ToString());
		Assert.Contains("Play Games: achievements screen", log.ToString());
	}

	[Fact]
	public void CloudSaveSendsANumberedSnapshotAndReportsIt()
	{
		Launch();
		// Each snapshot is named Chakra_Save_ plus the counter's value before the save, so two
		// saves give _0 and _1, leave the counter at 2 and store two snapshots.
		Tap("TestSave");
		Engine.Run(0.1f);
		Assert.Equal("Games Saved: Chakra_Save_0", SA_StatusBar.text);
		Tap("TestSave");
		Engine.Run(0.1f);
		Assert.Equal("Games Saved: Chakra_Save_1", SA_StatusBar.text);
		Assert.Equal(2, GameConstants.GameSaveCounter);
		Assert.Equal(2, GooglePlaySavedGamesManager.Instance.Snapshots.Count);
	}

	[Fact]
	public void LanguagePopupExitAndEscapeClosePanelsInOrderThenQuit()
	{
		Launch();
		var intro = Script<Intro>("Intro");
		Tap("OpenLanguageSelect");
		Assert.True(intro.LanguagePopup.activeSelf);
		Tap("ShowExit");
		// ShowExit only opens the popup; nothing quits until YesToExit or a final Escape.
		Assert.True(intro.ExitPopup.activeSelf && !Application.hasQuit);
		Tap("NoToExit");
		Assert.False(intro.ExitPopup.activeSelf);
		// With all three panels open, each Escape closes exactly one of them, in the order
		// StoryPanel, TrophyScreen, ExitPopup, and only the Escape after that quits.
		foreach (var panel in new[] { intro.StoryPanel, intro.TrophyScreen, intro.ExitPopup })
			panel.SetActive(true);
		foreach (var panel in new[] { intro.StoryPanel, intro.TrophyScreen, intro.ExitPopup })
		{
			Escape();
			Assert.False(panel.activeSelf);
		}
		Assert.False(Application.hasQuit);
		Escape();
		Assert.True(Application.hasQuit);
		// The flag is cleared so that the YesToExit tap is seen to quit by itself.
		Application.hasQuit = false;
		Tap("YesToExit");
		Assert.True(Application.hasQuit);
	}
}
