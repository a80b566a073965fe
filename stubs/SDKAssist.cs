// Stand-in for the Android shell's Java class com.studio.shell.assist.SDKAssist, reached through
// AndroidJavaObject: it prints what the shell would do, and a rewarded video is watched at once and
// its reward sent back to the game on the next frame, as the shell does with UnitySendMessage.
using System;
using UnityEngine;

namespace com.studio.shell.assist
{
	public static class SDKAssist
	{
		public static void showWin() { Console.WriteLine("shell: video shown"); }
		public static void showFailed() { Console.WriteLine("shell: video failed"); }
		public static void onNoAd() { Console.WriteLine("shell: remove ads"); }

		public static bool isIncentivizedAvailable(string tag)
		{
			Console.WriteLine("shell: rewarded video " + tag);
			Player.Later(() => GameObject.Find("AndroidCustomAPI")?.SendMessage("OnRewardCall", tag));
			return true;
		}
	}
}
