/*
 * Formats ints with dot thousands separators, 1234567 → 1.234.567, and TimeSpans as
 * minutes'seconds, 2 min 5 s → 2'05.
 */
using System;
using UnityEngine;

public static class ValueFormatter 
{
	public static string FormatInt(int value)									{ return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:#,0.}", value).Replace(",", ".");	 															}
	public static string FormatTime(TimeSpan ts)								{ return ts.Minutes.ToString("##0") + "'" + ts.Seconds.ToString("00");							}
}
