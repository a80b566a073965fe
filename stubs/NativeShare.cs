// Stand-in for NativeShare, the OS share sheet: it prints what would be shared.
using System;
using System.Collections.Generic;
using UnityEngine;

public class NativeShare
{
	private static NativeShare instance = new NativeShare();

	public static NativeShare GetInstance() { return instance; }
	public void PrepareScreenshotTexture() { }
	public void DoScreenshot(List<Camera> cameras) { }
	public void ShareScreenshotWithText(string text) { Console.WriteLine("share: " + text); }
}
