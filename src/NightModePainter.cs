using UnityEngine;

/// <summary>
/// Paints its object's sprite for the mode being switched to; runs before the mode flips.
/// </summary>
public class NightModePainter : MonoBehaviour
{
	public void Run()
	{
		GetComponent<SpriteRenderer>().color = GameData.GetInstance().IsNightMode() ? new Color(1, 1, 1) : DNUtils.ToUnityColor(0x1E1E32);
	}
}
