using UnityEngine;

/// <summary>
/// Gives its object the sprite of the mode being switched to; runs before the mode flips.
/// </summary>
public class NightModeSpriteChanger : MonoBehaviour
{
	public void Run()
	{
		GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("sprites/" + name + (GameData.GetInstance().IsNightMode() ? "" : "_night"));
	}
}
