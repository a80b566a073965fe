/*
 * A touchable sprite: taps are tested against its sprite bounds in x and y only, and the handler
 * runs only if one is set.
 */
using System;
using UnityEngine;

public class DNGuiObject : MonoBehaviour
{
	private Action handler;

	public void SetHandler(Action handler)
	{
		this.handler = handler;
	}

	public bool IsHit(Vector2 pos)
	{
		Bounds bounds = GetComponent<SpriteRenderer>().bounds;
		return bounds.Contains(new Vector3(pos.x, pos.y, bounds.center.z));
	}

	public void OnTouch()
	{
		if (handler != null)
			handler();
	}
}
