/*
 * A state whose SetNumber writes the given day into its text.
 */
using UnityEngine.UI;

public class DailyRewardState : DNGameState
{
	public Text dayText;

	public void SetNumber(int day)
	{
		dayText.text = day.ToString();
	}
}
