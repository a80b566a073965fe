using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs.
/// </summary>
public class GameData
{
	private static GameData instance = new GameData();
	private static readonly int[] UPGRADE_PRICES = { 20, 50, 100, 200, 400 };
	// The best score that unlocks each character; the first is there from the start.
	private static readonly int[] CHARACTER_SCORES = { 0, 25, 60 };

	public static GameData GetInstance()
	{
		return instance;
	}

	public int GetCoins()
	{
		return PlayerPrefs.GetInt("coins");
	}

	public void AddCoins(int value)
	{
		PlayerPrefs.SetInt("coins", GetCoins() + value);
	}

	/// <summary>
	/// Counts the game and keeps the best score; true on a new record.
	/// </summary>
	public bool OnEndGame(int score)
	{
		PlayerPrefs.SetInt("gamesPlayed", GamesPlayed() + 1);
		if (score <= GetBestScore())
			return false;
		PlayerPrefs.SetInt("bestScore", score);
		return true;
	}

	public int GetBestScore()
	{
		return PlayerPrefs.GetInt("bestScore");
	}

	public int GamesPlayed()
	{
		return PlayerPrefs.GetInt("gamesPlayed");
	}

	public bool NeedShowTutorial()
	{
		return GamesPlayed() == 0;
	}

	public int GetChallengesCompleted()
	{
		return PlayerPrefs.GetInt("challengesCompleted");
	}

	public int GetChallengesPlayed()
	{
		return PlayerPrefs.GetInt("challengesPlayed");
	}

	public bool ChallengePlayed()
	{
		return PlayerPrefs.GetInt("challengePlayed") == 1;
	}

	public int GetUpgradesPurchased()
	{
		return PlayerPrefs.GetInt("upgrades");
	}

	/// <summary>
	/// -1 when every upgrade is bought.
	/// </summary>
	public int GetNextUpgradePrice()
	{
		return GetUpgradesPurchased() < UPGRADE_PRICES.Length ? UPGRADE_PRICES[GetUpgradesPurchased()] : -1;
	}

	public bool HasNewUpgrade()
	{
		return GetNextUpgradePrice() != -1;
	}

	public bool CanBuyUpgrade()
	{
		return HasNewUpgrade() && GetCoins() >= GetNextUpgradePrice();
	}

	public int BuyUpgrade()
	{
		AddCoins(-GetNextUpgradePrice());
		PlayerPrefs.SetInt("upgrades", GetUpgradesPurchased() + 1);
		return GetUpgradesPurchased();
	}

	public int GetCurrentCharacterID()
	{
		return PlayerPrefs.GetInt("character");
	}

	public bool IsPaidCharacter()
	{
		return PlayerPrefs.GetInt("paidCharacter") == 1;
	}

	/// <summary>
	/// Unlocks the next character once the best score reaches its threshold and marks it new.
	/// </summary>
	public bool CheckNewCharacterUnlocked()
	{
		int next = PlayerPrefs.GetInt("charactersUnlocked", 1);
		if (next >= CHARACTER_SCORES.Length || GetBestScore() < CHARACTER_SCORES[next])
			return false;
		PlayerPrefs.SetInt("charactersUnlocked", next + 1);
		PlayerPrefs.SetInt("newCharacter", 1);
		return true;
	}

	public bool HasNewUnplayedCharacter()
	{
		return PlayerPrefs.GetInt("newCharacter") == 1;
	}

	public bool IsNightMode()
	{
		return PlayerPrefs.GetInt("nightMode") == 1;
	}

	public void ChangeNightMode()
	{
		PlayerPrefs.SetInt("nightMode", IsNightMode() ? 0 : 1);
	}
}
