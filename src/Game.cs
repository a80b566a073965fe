/*
 * On load, calls Module.InitAndroidCustomAPI, then pushes the play state with the main menu on top
 * of it.
 */
using UnityEngine;

public class Game
{
	[RuntimeInitializeOnLoadMethod]
	static void OnLoad()
	{
		Module.InitAndroidCustomAPI();
		DNStateManager.GetInstance().PushState("prefabs/states/playstate");
		DNStateManager.GetInstance().PushState("prefabs/states/mainmenustate");
	}
}
