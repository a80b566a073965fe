/*
 * Base class for each screen on the state stack. The stack manager calls UpdateLogic only on the
 * top state; it adds dt to liveTime and runs each registered logic object, dropping one once it
 * answers false. A tap goes to a child gui object under the point, and the back key pops the
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class DNGameState : MonoBehaviour
{
	protected float liveTime;
	private List<DNLogicObject> objects = new List<DNLogicObject>();

	public virtual void Init()
	{
	}

	public virtual void UpdateLogic(float dt)
	{
		liveTime += dt;
		// Loops over a copy, so an object's update may add new objects without breaking the loop.
		foreach (DNLogicObject o in objects.ToArray())
		{
			if (!o.UpdateLogic(dt))
				objects.Remove(o);
		}
	}

	public virtual void ForceUpdateLogic(float dt)
	{
	}

	/// <summary>
	/// The front-most active gui object under the point takes the tap.
	/// </summary>
	public virtual bool OnMouseDown(Vector2 pos)
	{
		DNGuiObject hit = GetComponentsInChildren<DNGuiObject>().Where(o => o.IsHit(pos)).OrderBy(o => o.transform.position.z).FirstOrDefault();
		if (hit == null)
			return false;
		hit.OnTouch();
		return true;
	}

	public virtual void OnAndroidBackTouch()
	{
		DNStateManager.GetInstance().PopState();
	}

	public virtual void Cleanup()
	{
		Destroy(gameObject);
	}

	public void AddGameObject(DNLogicObject o)
	{
		objects.Add(o);
	}

	public void DisableAllButtons()
	{
		foreach (DNGuiObject o in GetComponentsInChildren<DNGuiObject>())
		{
			o.SetHandler(null);
		}
	}

	public void RunHideGuiTweens()
	{
		foreach (DNGuiObject o in GetComponentsInChildren<DNGuiObject>())
		{
			o.transform.DOScale(0, 0.3f).SetEase(Ease.InOutBack);
		}
	}
}
