/*
 * Writes a range of values through GameConstants, rereads the PlayerPrefs file, and checks that
 * each value and unset default comes back, including the file's tab-separated line format, then
 * checks that DeleteData clears them.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The saved data.
public class SavedDataTests : GameTest
{
	[Fact]
	public void SavedValuesLastAcrossAReloadOfTheirFileAndDeleteDataWipesThem()
	{
		GameConstants.TotalCoins = 500;
		GameConstants.CurrentLanguage = "Hindi";
		GameConstants.IsTutorialOver = true;
		GameConstants.SetLevelScore(7, 1234);
		GameConstants.SetLevelUnlocked(7, true);
		GameConstants.SetMission1Completed(7, true);
		GameConstants.SetCityDistance("Rio", 88);
		GameConstants.SetLevelDistance(7, 321);
		// Values are reread from the file, so any value not yet written to disk would fail the
		// checks below.
		PlayerPrefs.Reload();
		Assert.Equal(500, GameConstants.TotalCoins);
		Assert.Equal("Hindi", GameConstants.CurrentLanguage);
		Assert.True(GameConstants.IsTutorialOver && GameConstants.GetLevelUnlocked(7) && GameConstants.GetMission1Completed(7));
		// Flags that were never set read as false.
		Assert.False(GameConstants.GetMission2Completed(7) || GameConstants.GetLevelUnlocked(8));
		Assert.Equal(new[] { 1234, 88, 321 }, new[] { GameConstants.GetLevelScore(7), GameConstants.GetCityDistance("Rio"), GameConstants.GetLevelDistance(7) });
		// The file keeps one line per key: name, type and value, separated by tabs.
		Assert.Contains("TOTAL_COINS\tint\t500", File.ReadAllLines(PlayerPrefs.file));
		GameConstants.DeleteData();
		PlayerPrefs.Reload();
		Assert.False(PlayerPrefs.HasKey("TOTAL_COINS"));
		Assert.Equal(0, GameConstants.GetLevelScore(7));
	}
}
