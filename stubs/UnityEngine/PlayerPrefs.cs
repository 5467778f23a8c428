// Stand-in for the Unity engine: PlayerPrefs, Debug and Application.
// PlayerPrefs are kept in a plain text file, one "type<TAB>key<TAB>value" line a key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// The file that Save writes and the next start reads: PlayerPrefs.txt in the working folder.
		/// </summary>
		public static string FilePath = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					foreach (string[] f in File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('\t', 3)) : new string[0][])
					{
						prefs[f[1]] = f[0] == "i" ? int.Parse(f[2]) : f[0] == "f" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
					}
				}
				return prefs;
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			return Prefs.TryGetValue(key, out object value) && value is T found ? found : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void SetFloat(string key, float value) { Prefs[key] = value; }
		public static void SetString(string key, string value) { Prefs[key] = value; }

		public static void Save()
		{
			File.WriteAllLines(FilePath, Prefs.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		internal static void Reload()
		{
			prefs = null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum SystemLanguage { English, French, Unknown }

	public static class Application
	{
		/// <summary>
		/// Only French or English comes out here, from the current UI culture; Unity reports the
		/// device language from its full list.
		/// </summary>
		public static SystemLanguage systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "fr" ? SystemLanguage.French : SystemLanguage.English;
	}
}
