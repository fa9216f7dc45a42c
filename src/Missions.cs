/*
 * Sets the coin target for the current level's mission and publishes it as display text.
 * SetAcheivements first zeroes the four static mission counters. It then reads LevelSelect.LevelNo
 * and, for levels 1 through 35, stores that level's coin goal in MsnCoins. The same value is
 * written as a string to GameConstants.Mission1Text. Goals rise by 25 per level starting from 50,
 * with two steps of 50 instead.
 */
using UnityEngine;
using AssemblyCSharp;

public class Missions : MonoBehaviour {

    /// <summary>
    /// Per-instance counters and flags. SetAcheivements is static and reads or writes none of them.
    /// </summary>
    private int ObjectiveScore;
    private int ObjectCounter;

	/// <summary>
	/// Static mission targets shared by every reader. All four are reset together, and afterwards
	/// only MsnCoins is given a value.
	/// </summary>
	public static int MsnScore;
    public static int MsnCoins;
    public static int MsnJumps;
    public static int MsnSlides;

    private bool Objective1Completed = false;
    private bool Objective2Completed = false;
    private bool Objective3Completed = false;

    /// <summary>
    /// Reads LevelSelect.LevelNo once, so it must run after the level number for the current level
    /// has been set.
    /// </summary>
    public static void SetAcheivements()
    {
		MsnScore = 0;
        MsnCoins = 0;
        MsnJumps = 0;
        MsnSlides = 0;
        // MsnCoins was just zeroed, so each += works as a plain assignment. For example, level 3
        // gives 0 + 100 = 100, and "" + 100 produces the text "100". A level outside 1–35 matches
        // no case: MsnCoins stays 0 and Mission1Text keeps its earlier value.
        switch (LevelSelect.LevelNo)
        {
            case 1: GameConstants.Mission1Text = "" + (MsnCoins += 50);
                break;
            case 2: GameConstants.Mission1Text = "" + (MsnCoins += 75);
                break;
            case 3: GameConstants.Mission1Text = "" + (MsnCoins += 100);
                break;
            case 4: GameConstants.Mission1Text = "" + (MsnCoins += 125);
                break;
            case 5: GameConstants.Mission1Text = "" + (MsnCoins += 150);
                break;
            case 6: GameConstants.Mission1Text = "" + (MsnCoins += 175);
                break;
            case 7: GameConstants.Mission1Text = "" + (MsnCoins += 200);
                break;
            case 8: GameConstants.Mission1Text = "" + (MsnCoins += 225);
                break;
            case 9: GameConstants.Mission1Text = "" + (MsnCoins += 250);
                break;
            case 10: GameConstants.Mission1Text = "" + (MsnCoins += 275);
                break;
            case 11: GameConstants.Mission1Text = "" + (MsnCoins += 300);
                break;
            case 12: GameConstants.Mission1Text = "" + (MsnCoins += 325);
                break;
			case 13: GameConstants.Mission1Text = "" + (MsnCoins += 350);
                break;
			case 14: GameConstants.Mission1Text = "" + (MsnCoins += 375);
                break;
			case 15: GameConstants.Mission1Text = "" + (MsnCoins += 400);
                break;
			case 16: GameConstants.Mission1Text = "" + (MsnCoins += 425);
                break;
			case 17: GameConstants.Mission1Text = "" + (MsnCoins += 450);
                break;
			case 18: GameConstants.Mission1Text = "" + (MsnCoins += 475);
                break;
			case 19: GameConstants.Mission1Text = "" + (MsnCoins += 500);
                break;
			case 20: GameConstants.Mission1Text = "" + (MsnCoins += 525);
                break;
			// From level 21 to 22 the goal rises by 50 (550 to 600), and the same larger step
			// occurs from level 26 to 27 (700 to 750).
			case 21: GameConstants.Mission1Text = "" + (MsnCoins += 550);
                break;
			case 22: GameConstants.Mission1Text = "" + (MsnCoins += 600);
				break;
			case 23: GameConstants.Mission1Text = "" + (MsnCoins += 625);
				break;
			case 24: GameConstants.Mission1Text = "" + (MsnCoins += 650);
				break;
			case 25: GameConstants.Mission1Text = "" + (MsnCoins += 675);
				break;
			case 26: GameConstants.Mission1Text = "" + (MsnCoins += 700);
				break;
			case 27: GameConstants.Mission1Text = "" + (MsnCoins += 750);
				break;
			case 28: GameConstants.Mission1Text = "" + (MsnCoins += 775);
				break;
			case 29: GameConstants.Mission1Text = "" + (MsnCoins += 800);
				break;
			case 30: GameConstants.Mission1Text = "" + (MsnCoins += 825);
				break;
			case 31: GameConstants.Mission1Text = "" + (MsnCoins += 850);
				break;
			case 32: GameConstants.Mission1Text = "" + (MsnCoins += 875);
				break;
			case 33: GameConstants.Mission1Text = "" + (MsnCoins += 900);
				break;
			case 34: GameConstants.Mission1Text = "" + (MsnCoins += 925);
				break;
			case 35: GameConstants.Mission1Text = "" + (MsnCoins += 950);
				break;
        }
    }
}
