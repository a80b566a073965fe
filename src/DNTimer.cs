using System;

/// <summary>
/// Calls the action every delay seconds, count times.
/// </summary>
public class DNTimer : DNLogicObject
{
	private Action action;
	private float delay, time;
	private int count;

	public DNTimer(Action action, float delay, int count)
	{
		this.action = action;
		this.delay = delay;
		this.count = count;
	}

	public bool UpdateLogic(float dt)
	{
		time += dt;
		while (count > 0 && time >= delay)
		{
			time -= delay;
			count--;
			action();
		}
		return count > 0;
	}
}
