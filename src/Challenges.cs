/// <summary>
/// Holds the challenge keys as three strings in a public array.
/// </summary>
public class Challenges
{
	public string[] all = { "SCORE_10", "SCORE_25", "SCORE_50" };
}
