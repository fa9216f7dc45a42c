using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine and cleared preferences in a file of its own, with the log kept.
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
		PlayerPrefs.Reload();
		Engine.Reset();
		Scenes.Register();
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected static GameObject Find(string name) { return Scenes.Find(name); }
	protected static T Script<T>(string name) { return Find(name).GetComponent<T>(); }
	protected static void Tap(string name) { Assert.True(Scenes.Tap(name), "no active button " + name); }

	protected static void Load(string scene, float seconds = 0.1f)
	{
		Engine.LoadScene(scene);
		Engine.Run(seconds);
	}

	// The program's start: Splash, then its fade to Intro.
	protected static void Launch()
	{
		Load("Splash", 20f);
		Assert.Equal("Intro", Engine.sceneName);
	}

	protected static void Escape()
	{
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
	}
}
