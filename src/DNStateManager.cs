/*
 * Keeps the stack of game states on a GameObject it creates on first use, or again after that
 * object is destroyed, and drives the stack each frame. Only the top state gets UpdateLogic, taps
 * and the back key; every state gets ForceUpdateLogic, bottom first. Each pushed state sits ten z
 * units further toward the camera than the one below it.
 */
using System.Collections.Generic;
using UnityEngine;

public class DNStateManager : MonoBehaviour
{
	private const float STATE_Z_STEP = 10;
	private static DNStateManager instance;
	private List<DNGameState> states = new List<DNGameState>();

	public static DNStateManager GetInstance()
	{
		if (!instance)
			instance = new GameObject("DNStateManager").AddComponent<DNStateManager>();
		return instance;
	}

	public T PushState<T>() where T : DNGameState
	{
		return (T)Push(new GameObject(typeof(T).Name).AddComponent<T>());
	}

	public DNGameState PushState(string path)
	{
		return Push(DNUtils.CreateResource(path).GetComponent<DNGameState>());
	}

	/// <summary>
	/// The state is on the stack before its Init, so Init may push or pop states.
	/// </summary>
	private DNGameState Push(DNGameState state)
	{
		states.Add(state);
		// The new state is counted after the Add, so the first state sits at z -10 and the second
		// at -20.
		state.transform.position = new Vector3(0, 0, -GetTopStateZ());
		state.Init();
		return state;
	}

	public void PopState()
	{
		DNGameState state = GetTopState();
		states.Remove(state);
		state.Cleanup();
	}

	public DNGameState GetTopState()
	{
		return states.Count > 0 ? states[states.Count - 1] : null;
	}

	public float GetTopStateZ()
	{
		return states.Count * STATE_Z_STEP;
	}

	void Update()
	{
		float dt = Time.deltaTime;
		if (GetTopState())
			GetTopState().UpdateLogic(dt);
		// Loops over a copy, so a state may push or pop states during the loop.
		foreach (DNGameState state in states.ToArray())
			state.ForceUpdateLogic(dt);
		if (Input.GetMouseButtonDown(0) && GetTopState())
			GetTopState().OnMouseDown(Camera.main.ScreenToWorldPoint(Input.mousePosition));
		if (Input.GetKeyDown(KeyCode.Escape) && GetTopState())
			GetTopState().OnAndroidBackTouch();
	}
}
