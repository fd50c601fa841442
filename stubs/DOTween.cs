// Stand-in for DOTween (DG.Tweening), which no package source here serves: a small working
// replacement with the calls the scripts make. A tween moves its value from start to end over its
// duration in scaled time, one step each frame (Engine.Frame calls Tick), and stops once its target
// is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	public class Tweener
	{
		internal UnityEngine.Object target;
		internal float duration, elapsed;
		internal Action<float> apply;
		internal Action reverse;

		// Jumps to the given value and tweens back to where the target was.
		public Tweener From() {
			reverse();
			return this;
		}
	}

	public static class DOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();

		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) {
			return Make(null, () => getter(), v => setter(v), endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * t));
		}

		internal static Tweener Make<T>(UnityEngine.Object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp) {
			T start = get();
			Tweener tween = new Tweener { target = target, duration = duration };
			tween.apply = t => set(lerp(start, end, t));
			tween.reverse = () => {
				T was = start;
				start = end;
				end = was;
				set(start);
			};
			tweens.Add(tween);
			return tween;
		}

		internal static void Tick(float deltaTime) {
			foreach (Tweener tween in tweens.ToArray()) {
				if ((object)tween.target != null && !tween.target) {
					tweens.Remove(tween);
					continue;
				}
				tween.elapsed += deltaTime;
				float t = tween.duration <= 0 ? 1 : Mathf.Clamp(tween.elapsed / tween.duration, 0, 1);
				tween.apply(t);
				if (t >= 1) tweens.Remove(tween);
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMoveX(this Transform target, float endValue, float duration) {
			return Move(target, endValue, duration, (p, v) => new Vector3(v, p.y, p.z), p => p.x, false);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration) {
			return Move(target, endValue, duration, (p, v) => new Vector3(p.x, v, p.z), p => p.y, false);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) {
			return Move(target, endValue, duration, (p, v) => new Vector3(v, p.y, p.z), p => p.x, true);
		}

		static Tweener Move(Transform target, float endValue, float duration, Func<Vector3, float, Vector3> with, Func<Vector3, float> of, bool local) {
			return DOTween.Make(target, () => of(local ? target.localPosition : target.position), v => {
				if (local) {
					target.localPosition = with(target.localPosition, v);
				} else {
					target.position = with(target.position, v);
				}
			}, endValue, duration, Lerp);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) {
			return DOTween.Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, Vector3.Lerp);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration) {
			return DOTween.Make(target, () => target.localScale.y, v => target.localScale = new Vector3(target.localScale.x, v, target.localScale.z), endValue, duration, Lerp);
		}

		static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
	}
}
