/*
 * Keeps one shared instance that opens the platform's leaderboard screen through Unity's Social
 * API.
 */
using UnityEngine;

public class AchievementsManager
{
	private static AchievementsManager instance = new AchievementsManager();

	public static AchievementsManager GetInstance()
	{
		return instance;
	}

	public void ShowLeaderboardsUI()
	{
		Social.ShowLeaderboardUI();
	}
}
