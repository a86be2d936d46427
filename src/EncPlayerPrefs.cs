/*
 * Holds all master prefs in one string dictionary, which is loaded from the file on the first get
 * or set and written back whole by WriteToDisk. Typed getters parse with the invariant culture and
 * fall back to the given default when a key is missing or cannot be parsed; setters only change
 * memory.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The master prefs: one key/value store kept in memory and written to "master.dat" in
/// Application.persistentDataPath. The file is Base64 of UTF-8 "key\tvalue" lines.
/// Changes stay in memory until WriteToDisk.
/// </summary>
public static class EncPlayerPrefs
{
	private const string FILE_NAME = "master.dat";
	private const string KEY_ENCRYPTED = "HavePrefsEncrypted";

	private static Dictionary<string, string> prefs;

	public static bool HavePrefsEncrypted
	{
		// The flag is stored like any other int key in the same file; any value other than 1 reads
		// as false.
		get { return GetInt(KEY_ENCRYPTED, 0) == 1; }
		set { SetInt(KEY_ENCRYPTED, value ? 1 : 0); }
	}

	public static void WriteToDisk()
	{
		Dictionary<string, string> data = GetPrefs();
		StringBuilder sb = new StringBuilder();
		// Each pair becomes one line, e.g. Coins 50 as "Coins\t50\n"; the whole text is then
		// Base64-encoded and replaces the file.
		foreach (KeyValuePair<string, string> kv in data)
		{
			sb.Append(kv.Key).Append('\t').Append(kv.Value).Append('\n');
		}
		string encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(sb.ToString()));

		string path = GetFilePath();
		// The folder is created if missing, so the first save also works.
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, encoded);
	}

	public static int GetInt(string key, int defaultValue = 0)
	{
		string s;
		int v;
		if (GetPrefs().TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
		{
			return v;
		}
		return defaultValue;
	}

	public static void SetInt(string key, int value)
	{
		GetPrefs()[key] = value.ToString(CultureInfo.InvariantCulture);
	}

	public static double GetDouble(string key, double defaultValue = 0.0)
	{
		string s;
		double v;
		if (GetPrefs().TryGetValue(key, out s) && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
		{
			return v;
		}
		return defaultValue;
	}

	public static void SetDouble(string key, double value)
	{
		// "R" keeps enough digits for the text to parse back to the same double.
		GetPrefs()[key] = value.ToString("R", CultureInfo.InvariantCulture);
	}

	public static string GetString(string key, string defaultValue = "")
	{
		string s;
		if (GetPrefs().TryGetValue(key, out s))
		{
			return s;
		}
		return defaultValue;
	}

	public static void SetString(string key, string value)
	{
		// A null value is stored as an empty string, so GetString then returns "" rather than its
		// default.
		GetPrefs()[key] = value ?? string.Empty;
	}

	private static string GetFilePath()
	{
		return Path.Combine(Application.persistentDataPath, FILE_NAME);
	}

	private static Dictionary<string, string> GetPrefs()
	{
		if (prefs == null)
		{
			// If the load throws, prefs stays null and the next access tries the file again.
			prefs = LoadFromDisk(GetFilePath());
		}
		return prefs;
	}

	private static Dictionary<string, string> LoadFromDisk(string path)
	{
		Dictionary<string, string> data = new Dictionary<string, string>();
		if (!File.Exists(path))
		{
			return data;
		}

		// Surrounding whitespace is trimmed before decoding; text that is not Base64 makes
		// FromBase64String throw.
		string text = Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(path).Trim()));

		foreach (string line in text.Split('\n'))
		{
			int tab = line.IndexOf('\t');
			// Lines without a tab, such as the empty one after the final newline, are skipped; the
			// value is everything after the first tab, and a repeated key keeps its last value.
			if (tab < 0) continue;
			data[line.Substring(0, tab)] = line.Substring(tab + 1);
		}
		return data;
	}
}
