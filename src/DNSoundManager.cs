/*
 * Plays a one-shot clip, loaded by name from Resources/sounds, at the world origin with the given
 * volume.
 */
using UnityEngine;

public class DNSoundManager
{
	private static DNSoundManager instance = new DNSoundManager();

	public static DNSoundManager GetInstance()
	{
		return instance;
	}

	public void PlaySound(string name, float volume)
	{
		AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("sounds/" + name), new Vector3(0, 0), volume);
	}
}
