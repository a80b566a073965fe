using UnityEngine;

/// <summary>
/// Squashes and stretches the target for time seconds, then restores its scale and destroys itself.
/// </summary>
public class Jellier : MonoBehaviour, DNLogicObject
{
	private SpriteRenderer target;
	private float speed, time, elapsed;
	private Vector3 scale;

	public void Init(SpriteRenderer target, float speed, float time)
	{
		this.target = target;
		this.speed = speed;
		this.time = time;
		scale = target.transform.localScale;
	}

	public bool UpdateLogic(float dt)
	{
		elapsed += dt;
		if (elapsed >= time)
		{
			target.transform.localScale = scale;
			Destroy(this);
			return false;
		}
		float k = 0.2f * Mathf.Sin(elapsed * speed) * (1 - elapsed / time);
		target.transform.localScale = new Vector3(scale.x * (1 + k), scale.y * (1 - k), scale.z);
		return true;
	}
}
