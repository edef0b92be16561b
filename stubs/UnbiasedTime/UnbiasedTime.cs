// Stand-in for the asset-store plugin Unbiased Time (not served by a registry here): the clock of this machine.
using System;

public class UnbiasedTime
{
	public static readonly UnbiasedTime Instance = new UnbiasedTime();

	public DateTime Now() { return DateTime.Now; }
}
