using System.Collections.Generic;
using UnityEngine;

public class DNUtils
{
	public static GameObject CreateResource(string path)
	{
		return Object.Instantiate(Resources.Load<GameObject>(path));
	}

	/// <summary>
	/// Plays the sounds in turn, interval seconds apart, on the top state's clock.
	/// </summary>
	public static void PlaySounds(List<string> names, float interval, float volume)
	{
		int next = 0;
		DNStateManager.GetInstance().GetTopState().AddGameObject(new DNTimer(() => DNSoundManager.GetInstance().PlaySound(names[next++], volume), interval, names.Count));
	}

	public static Color ToUnityColor(int rgb)
	{
		return new Color((rgb >> 16 & 0xFF) / 255f, (rgb >> 8 & 0xFF) / 255f, (rgb & 0xFF) / 255f);
	}
}
