using System;

public static class TimeUtils {
	/// <summary>
	/// Whole seconds since 1970-01-01 UTC.
	/// </summary>
	public static int ConvertToUnixTimestamp(DateTime date)
	{
		return (int)(date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
	}
}
