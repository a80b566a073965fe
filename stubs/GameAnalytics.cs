// Stand-in for the GameAnalytics SDK: each event is printed instead of being sent.
using System;

namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Start }

	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName) { Console.WriteLine("analytics design event: " + eventName); }
	}
}

namespace GameAnalyticsSDK.Events
{
	public static class GA_Progression
	{
		public static void NewEvent(GAProgressionStatus status, string progression) { Console.WriteLine("analytics progression: " + status + " " + progression); }
	}
}
