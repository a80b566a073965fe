using System.Linq;
using UnityEngine;

/// <summary>
/// Strings come from the text resource "strings", one KEY=value a line.
/// </summary>
public class DNStringManager
{
	private static DNStringManager instance = new DNStringManager();

	public static DNStringManager GetInstance()
	{
		return instance;
	}

	public string GetString(string key)
	{
		return Resources.Load<TextAsset>("strings").text.Split('\n').First(l => l.StartsWith(key + "=")).Substring(key.Length + 1).TrimEnd('\r');
	}
}
