using System;

/// <summary>
/// Knows when the yearly sale events are on.
/// </summary>
public static class cEventsManager
{
	// Yearly windows, inclusive: event, start month, start day, end month, end day.
	// A window whose end comes before its start runs over the new year.
	private static readonly int[,] eventWindows = new int[,]
	{
		{ (int)EventTypes.Christmas,		12, 20,  1,  2 },
		{ (int)EventTypes.Valentine,		 2, 10,  2, 15 },
		{ (int)EventTypes.LabourDay,		 4, 29,  5,  2 },
		{ (int)EventTypes.SaintPetersDay,	 6, 27,  6, 30 },
	};

	// Easter moves every year: its window is from 3 days before to 1 day after Easter Sunday.
	private const int EASTER_DAYS_BEFORE = 3;
	private const int EASTER_DAYS_AFTER = 1;

	public static bool IsEventSaleValid()
	{
		return GetCurrentEvent(DateTime.Now) != EventTypes.None;
	}

	private static EventTypes GetCurrentEvent(DateTime now)
	{
		DateTime today = now.Date;

		for (int i = 0; i < eventWindows.GetLength(0); i++)
		{
			if (IsInWindow(today, eventWindows[i, 1], eventWindows[i, 2], eventWindows[i, 3], eventWindows[i, 4]))
			{
				return (EventTypes)eventWindows[i, 0];
			}
		}

		DateTime easter = GetEasterSunday(today.Year);
		if (today >= easter.AddDays(-EASTER_DAYS_BEFORE) && today <= easter.AddDays(EASTER_DAYS_AFTER))
		{
			return EventTypes.Easter;
		}

		return EventTypes.None;
	}

	private static bool IsInWindow(DateTime day, int startMonth, int startDay, int endMonth, int endDay)
	{
		int d = day.Month * 100 + day.Day;
		int start = startMonth * 100 + startDay;
		int end = endMonth * 100 + endDay;

		if (start <= end)
		{
			return d >= start && d <= end;
		}
		return d >= start || d <= end;
	}

	// Western (Gregorian) Easter Sunday, anonymous Gregorian algorithm.
	private static DateTime GetEasterSunday(int year)
	{
		int a = year % 19;
		int b = year / 100;
		int c = year % 100;
		int d = b / 4;
		int e = b % 4;
		int f = (b + 8) / 25;
		int g = (b - f + 1) / 3;
		int h = (19 * a + b - d - g + 15) % 30;
		int i = c / 4;
		int k = c % 4;
		int l = (32 + 2 * e + 2 * i - h - k) % 7;
		int m = (a + 11 * h + 22 * l) / 451;
		int month = (h + l - 7 * m + 114) / 31;
		int day = ((h + l - 7 * m + 114) % 31) + 1;
		return new DateTime(year, month, day);
	}
}
