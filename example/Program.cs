// The start: loads Splash, then reads commands from standard input, one a line, until the input ends
// or the game quits: tap NAME, key Escape, swipe DX DY, wait SECONDS, show.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("Splash");
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine("> " + line);
			string arg = words.Length > 1 ? line.Substring(line.IndexOf(' ') + 1).Trim() : "";
			switch (words[0])
			{
				case "tap":
					if (!Scenes.Tap(arg))
						Console.WriteLine("No active button " + arg);
					break;
				case "key":
					Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), arg));
					Engine.Frame();
					break;
				case "swipe":
					Gesture.Swipe(new Vector2(Number(words[1]), Number(words[2])));
					break;
				case "wait":
					Engine.Run(Number(arg));
					break;
				case "show":
					Scenes.Show();
					break;
				default:
					Console.WriteLine("Commands: tap NAME, key Escape, swipe DX DY, wait SECONDS, show");
					break;
			}
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
