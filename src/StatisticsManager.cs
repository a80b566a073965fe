/*
 * Sends each named event to GameAnalytics as a design event through one shared instance.
 */
using GameAnalyticsSDK;

public class StatisticsManager
{
	private static StatisticsManager instance = new StatisticsManager();

	public static StatisticsManager GetInstance()
	{
		return instance;
	}

	public void Report(string name)
	{
		GameAnalytics.NewDesignEvent(name);
	}
}
