using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Small helpers: network check, JSON parsing and time conversion.
/// </summary>
public static class cUtils
{
	private static readonly DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static bool IsWeekend
	{
		get
		{
			DayOfWeek day = DateTime.Now.DayOfWeek;
			return day == DayOfWeek.Saturday || day == DayOfWeek.Sunday;
		}
	}

	public static bool IsNetWorkAvailable()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Parses a JSON object into nested Dictionary<string, object> and List<object>; numbers are
	/// long when integral, else double. Returns null when the text is not a JSON object.
	/// </summary>
	public static Dictionary<string, object> GetResponseDict(string json)
	{
		if (string.IsNullOrEmpty(json))
		{
			return null;
		}

		try
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				if (doc.RootElement.ValueKind != JsonValueKind.Object)
				{
					return null;
				}
				return (Dictionary<string, object>)ConvertElement(doc.RootElement);
			}
		}
		catch (JsonException e)
		{
			Debug.Log("GetResponseDict: invalid JSON: " + e.Message);
			return null;
		}
	}

	private static object ConvertElement(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject())
				{
					dict[p.Name] = ConvertElement(p.Value);
				}
				return dict;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in e.EnumerateArray())
				{
					list.Add(ConvertElement(item));
				}
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long l;
				if (e.TryGetInt64(out l))
				{
					return l;
				}
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}

	/// <summary>
	/// Seconds since 1970-01-01 UTC; a local time (like DateTime.Now) is converted to UTC first.
	/// </summary>
	public static double ConvertFromTimeToUnix(DateTime t)
	{
		return (t.ToUniversalTime() - unixEpoch).TotalSeconds;
	}
}
