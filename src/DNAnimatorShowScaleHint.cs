using UnityEngine;
using DG.Tweening;

/// <summary>
/// After delay, shrinks the object to scaleStartValue of its scale and springs it back.
/// </summary>
public class DNAnimatorShowScaleHint : MonoBehaviour
{
	public float scaleStartValue, delay;
	private float time;

	void Update()
	{
		time += Time.deltaTime;
		if (time >= delay && time - Time.deltaTime < delay)
		{
			float scale = transform.localScale.x;
			transform.localScale = Vector3.one * scale * scaleStartValue;
			transform.DOScale(scale, 0.4f).SetEase(Ease.OutBack);
		}
	}
}
