/*
 * Holds two static objective strings; LevelObjective clears both and ignores its level argument.
 */
using UnityEngine;

public class Objectives : MonoBehaviour {

    public static string Objective1;
    public static string Objective2;

    public static void LevelObjective(string levelNumber)
    {
        Objective1 = string.Empty;
        Objective2 = string.Empty;
    }
}
