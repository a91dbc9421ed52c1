/*
 * A class holding only two private static fields, _origin and Time_tSize.
 */
using System;

internal class TimeHelper {
	private static DateTime _origin;
	private static int Time_tSize;
}
