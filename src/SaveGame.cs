/*
 * Keeps one persistent object that other code reaches through static members, and from it captures
 * the current screen and creates a named saved-game snapshot. Start must run before CallMethod,
 * because CallMethod sends the named message to the stored object. The save result comes back
 * through a one-shot handler that writes the outcome to the status bar.
 */
using UnityEngine;
using System.Collections;
using System;
  
public class SaveGame : MonoBehaviour
{
	public static GameObject ThisGameObject;

	void Start()
	{
		DontDestroyOnLoad(gameObject);
		ThisGameObject = this.gameObject;
	}

	public static void CallMethod(string MethodName)
	{
		ThisGameObject.SendMessage(MethodName);
	}
   
    IEnumerator MakeScreenshotAndSaveGameData()
    {
        // Waiting for the end of the frame lets ReadPixels capture the fully rendered frame.
        yield return new WaitForEndOfFrame();
         
        //Create Screenshot
 
        int width = Screen.width;
        int height  = Screen.height;
 
        Texture2D Screenshot = new Texture2D(width, height, TextureFormat.RGB24, false);
        Screenshot.ReadPixels(new Rect(0,0, width, height), 0, 0);
        Screenshot.Apply();

		long TotalPlayedTime = 20000;
 
       
		string currentSaveName = "Chakra_Save_" + GameConstants.GameSaveCounter;
		// The counter is raised after use, so each save gets a new name: counter 3 gives suffix 3
		// and leaves 4 for the next save.
		GameConstants.GameSaveCounter++;
		string description = "Modified data at: " + DateTime.Now.ToString("MM/dd/yyyy H:mm:ss");
        
		GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;
        GooglePlaySavedGamesManager.Instance.CreateNewSnapshot(currentSaveName, description, Screenshot, "some save data, for example you can use JSON or byte array " + UnityEngine.Random.Range(1, 10000), TotalPlayedTime);
        Destroy(Screenshot);
    }

	void ActionGameSaveResult (GP_SpanshotLoadResult result) {
		// Unsubscribing first ties the handler to the one request that subscribed it.
		GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;

		Debug.Log("ActionGameSaveResult: " + result.Message);
		if(result.isSuccess) {
			SA_StatusBar.text = "Games Saved: " + result.Snapshot.meta.Title;
		} else {
			SA_StatusBar.text =  "Games Save Failed" ;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
   
  
}
