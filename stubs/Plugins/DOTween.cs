// Stand-in for DOTween (DG.Tweening): DOLocalMoveX and DORotate tweens that advance with the
// frames, eased with OutQuad (DOTween's default) or Linear.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, OutQuad }

	public enum RotateMode { Fast, FastBeyond360 }

	public class Tween
	{
		internal Ease ease = Ease.OutQuad;
		internal float duration;
		internal float elapsed;
		internal Transform target;
		internal Action<float> apply;
	}

	public class Tweener : Tween { }

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		internal static Tweener To(Transform target, float duration, Action<float> apply)
		{
			Tweener t = new Tweener { target = target, duration = duration, apply = apply };
			tweens.Add(t);
			return t;
		}

		internal static void Step(float dt)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.target.gameObject.destroyed)
				{
					tweens.Remove(t);
					continue;
				}
				t.elapsed = Math.Min(t.duration, t.elapsed + dt);
				float p = t.duration <= 0 ? 1 : t.elapsed / t.duration;
				t.apply(t.ease == Ease.OutQuad ? p * (2 - p) : p);
				if (t.elapsed >= t.duration) { tweens.Remove(t); }
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			float start = target.localPosition.x;
			return DOTween.To(target, duration, p =>
			{
				Vector3 v = target.localPosition;
				target.localPosition = new Vector3(start + (endValue - start) * p, v.y, v.z);
			});
		}

		/// <summary>Turns from the current angles to endValue; FastBeyond360 keeps full turns.</summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Vector3 start = target.rotation.eulerAngles;
			// Fast here only reduces each target angle modulo 360 and then moves linearly, so 350°
			// to 10° turns back through 340°; DOTween's Fast takes the shortest way, 20°.
			if (mode == RotateMode.Fast) { endValue = new Vector3(endValue.x % 360, endValue.y % 360, endValue.z % 360); }
			return DOTween.To(target, duration, p => target.rotation = Quaternion.Euler(start + (endValue - start) * p));
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}
	}
}
