// Stand-in for Unity's PlayerPrefs: ints and strings kept in one plain-text file, a key a line
// ("KEY<tab>int<tab>5"), read at first use and written by Save. The file is the one that the
// environment variable UNITY_PLAYERPREFS names, else unity-standin/playerprefs.txt in the user's
// application-data folder (~/.config on Linux).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		public static string file
		{
			get
			{
				return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity-standin", "playerprefs.txt");
			}
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(file))
						foreach (var parts in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
							values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : parts[2];
				}
				return values;
			}
		}

		// Drops what is in memory, so that the next call reads the file again.
		public static void Reload() { values = null; }

		public static int GetInt(string key) { return Values.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static string GetString(string key) { return Values.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}
	}
}
