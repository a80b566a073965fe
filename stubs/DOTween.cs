// Stand-in for DOTween (DG.Tweening): a small tween runner on the player's frames, with the tweens,
// eases and callbacks that the game's scripts use.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum Ease { Linear, OutBack, InOutBack, OutBounce }
	public enum RotateMode { WorldAxisAdd }

	public class Tween
	{
		internal UnityEngine.Object target;
		internal float delay, duration, time;
		/// <summary>
		/// Unset, the ease stays Linear, the enum's first value, unlike DOTween, whose default ease
		/// is OutQuad.
		/// </summary>
		internal Ease ease;
		internal Func<Action<float>> begin;
		internal Action<float> apply;
		internal Action onComplete;

		public Tween SetDelay(float delay) { this.delay = delay; return this; }
		public Tween SetEase(Ease ease) { this.ease = ease; return this; }
		public Tween OnComplete(Action action) { onComplete = action; return this; }

		// Answers true when the tween is over; the start value is taken when the delay is over.
		internal bool Step(float dt)
		{
			if (!target) return true;
			delay -= dt;
			if (delay > 0) return false;
			apply ??= begin();
			time += dt;
			float t = duration <= 0 ? 1 : Math.Min(time / duration, 1);
			apply(Eased(t));
			if (t < 1) return false;
			onComplete?.Invoke();
			return true;
		}

		private float Eased(float t)
		{
			const float c1 = 1.70158f, c2 = c1 * 1.525f;
			switch (ease)
			{
				case Ease.OutBack: return 1 + (c1 + 1) * (t - 1) * (t - 1) * (t - 1) + c1 * (t - 1) * (t - 1);
				case Ease.InOutBack: return t < 0.5f ? 2 * t * 2 * t * ((c2 + 1) * 2 * t - c2) / 2 : ((2 * t - 2) * (2 * t - 2) * ((c2 + 1) * (2 * t - 2) + c2) + 2) / 2;
				case Ease.OutBounce:
					if (t < 1 / 2.75f) return 7.5625f * t * t;
					if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
					if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
					return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
				default: return t;
			}
		}
	}

	public static class DOTween
	{
		private static readonly List<Tween> tweens = new List<Tween>();

		internal static Tween To(UnityEngine.Object target, float duration, Func<Action<float>> begin)
		{
			Tween tween = new Tween { target = target, duration = duration, begin = begin };
			tweens.Add(tween);
			return tween;
		}

		internal static void Update(float dt)
		{
			foreach (Tween tween in tweens.ToArray())
				if (tween.Step(dt)) tweens.Remove(tween);
		}
	}

	public static class ShortcutExtensions
	{
		private static Vector3 Lerp(Vector3 from, Vector3 to, float k) { return from + (to - from) * k; }

		public static Tween DOFade(this SpriteRenderer r, float to, float duration)
		{
			return DOTween.To(r, duration, () => { Color c = r.color; return k => r.color = new Color(c.r, c.g, c.b, c.a + (to - c.a) * k); });
		}

		public static Tween DOFade(this Text text, float to, float duration)
		{
			return DOTween.To(text, duration, () => { Color c = text.color; return k => text.color = new Color(c.r, c.g, c.b, c.a + (to - c.a) * k); });
		}

		public static Tween DOMove(this Transform t, Vector3 to, float duration)
		{
			return DOTween.To(t, duration, () => { Vector3 from = t.position; return k => t.position = Lerp(from, to, k); });
		}

		public static Tween DOMoveY(this Transform t, float to, float duration)
		{
			return DOTween.To(t, duration, () => { float from = t.position.y; return k => t.position = new Vector3(t.position.x, from + (to - from) * k, t.position.z); });
		}

		public static Tween DOScale(this Transform t, float to, float duration)
		{
			return DOTween.To(t, duration, () => { Vector3 from = t.localScale; return k => t.localScale = Lerp(from, Vector3.one * to, k); });
		}

		public static Tween DOLocalJump(this Transform t, Vector3 to, float jumpPower, int numJumps, float duration)
		{
			return DOTween.To(t, duration, () => { Vector3 from = t.localPosition; return k => t.localPosition = Lerp(from, to, k) + new Vector3(0, jumpPower * Math.Abs(Mathf.Sin(k * numJumps * (float)Math.PI))); });
		}

		/// <summary>
		/// The mode is ignored and the angles are added to the local Euler angles, unlike DOTween,
		/// whose WorldAxisAdd rotates about world axes.
		/// </summary>
		public static Tween DORotate(this Transform t, Vector3 by, float duration, RotateMode mode)
		{
			return DOTween.To(t, duration, () => { Vector3 from = t.localRotation.euler; return k => t.localRotation = Quaternion.Euler(from.x + by.x * k, from.y + by.y * k, from.z + by.z * k); });
		}
	}
}
