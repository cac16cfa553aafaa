// Stand-in for the DOTween plug-in (namespace DG.Tweening): the transform shortcuts that the game's
// scripts use, with ease, delay, loops and OnComplete. The engine's frame moves every tween:
// each takes its start value when its delay has passed, moves to its end value over its duration
// along its ease, ends exactly on the end value, then calls OnComplete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { OutQuad, Linear, OutSine, OutBack, InOutBack, OutElastic, InOutElastic, OutBounce, Flash }

	public enum RotateMode { Fast, FastBeyond360, LocalAxisAdd }

	public enum LoopType { Restart, Yoyo, Incremental }

	public delegate void TweenCallback();

	public class Tweener
	{
		internal enum Kind { LocalMove, Scale, Rotate, LocalRotate, LocalJump }

		internal Transform target;
		internal Kind kind;
		internal RotateMode mode;
		internal Vector3 end;
		internal Vector3 from;
		internal Vector3 to;
		internal float duration;
		internal float jumpPower;
		internal int jumps;
		internal bool paused;
		float delay;
		float elapsed;
		bool started;
		int loops = 1;
		int loopsDone;
		LoopType loopType;
		Ease ease = Ease.OutQuad;
		TweenCallback onComplete;

		public Tweener SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}

		public Tweener SetDelay(float delay)
		{
			this.delay = delay;
			return this;
		}

		/// <summary>-1 loops without end.</summary>
		public Tweener SetLoops(int loops, LoopType loopType = LoopType.Restart)
		{
			this.loops = loops;
			this.loopType = loopType;
			return this;
		}

		public Tweener OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		/// <summary>Advances the tween; true once it has ended.</summary>
		internal bool Advance(float dt)
		{
			if (paused)
			{
				return false;
			}
			elapsed += dt;
			if (elapsed < delay)
			{
				return false;
			}
			if (!started)
			{
				started = true;
				from = Value();
				to = End();
			}
			float t = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
			if (t < 1)
			{
				Apply(t, Curve(t));
				return false;
			}
			Apply(1, 1);
			loopsDone++;
			if (loops < 0 || loopsDone < loops)
			{
				elapsed = delay;
				Vector3 change = to - from;
				if (loopType == LoopType.Yoyo)
				{
					(from, to) = (to, from);
				}
				else if (loopType == LoopType.Incremental)
				{
					from = to;
					to = to + change;
				}
				return false;
			}
			if (onComplete != null)
			{
				Engine.Callback(onComplete);
			}
			return true;
		}

		float Curve(float t)
		{
			switch (ease)
			{
				case Ease.Linear: return Easing.Linear(t);
				case Ease.OutSine: return Easing.OutSine(t);
				case Ease.OutBack: return Easing.OutBack(t);
				case Ease.InOutBack: return Easing.InOutBack(t);
				case Ease.OutElastic: return Easing.OutElastic(t);
				case Ease.InOutElastic: return Easing.InOutElastic(t);
				case Ease.OutBounce: return Easing.OutBounce(t);
				case Ease.Flash: return Easing.Linear(t);
				default: return Easing.OutQuad(t);
			}
		}

		Vector3 Value()
		{
			switch (kind)
			{
				case Kind.Scale: return target.localScale;
				case Kind.Rotate: return target.eulerAngles;
				case Kind.LocalRotate: return target.localEulerAngles;
				default: return target.localPosition;
			}
		}

		Vector3 End()
		{
			if (kind != Kind.Rotate && kind != Kind.LocalRotate)
			{
				return end;
			}
			if (mode == RotateMode.LocalAxisAdd)
			{
				return from + end;
			}
			if (mode == RotateMode.FastBeyond360)
			{
				return end;
			}
			// Fast: the shortest way round on each axis.
			return from + new Vector3(DeltaAngle(from.x, end.x), DeltaAngle(from.y, end.y), DeltaAngle(from.z, end.z));
		}

		static float DeltaAngle(float current, float target) => ((target - current) % 360 + 540) % 360 - 180;

		/// <summary>At the end (t = 1) the value is exactly the end value.</summary>
		void Apply(float t, float eased)
		{
			Vector3 value = t >= 1 ? to : Vector3.Lerp(from, to, eased);
			switch (kind)
			{
				case Kind.Scale:
					target.localScale = value;
					break;
				case Kind.Rotate:
					target.eulerAngles = value;
					break;
				case Kind.LocalRotate:
					target.localEulerAngles = value;
					break;
				case Kind.LocalJump:
					// Arcs up by the jump power, as many times as asked.
					if (t < 1)
					{
						value.y += jumpPower * (float)Math.Abs(Math.Sin(eased * jumps * Math.PI));
					}
					target.localPosition = value;
					break;
				default:
					target.localPosition = value;
					break;
			}
		}
	}

	public static class ShortcutExtensions
	{
		internal static readonly List<Tweener> tweens = new List<Tweener>();

		static Tweener Add(Transform target, Tweener.Kind kind, Vector3 end, float duration, RotateMode mode = RotateMode.Fast)
		{
			Tweener tween = new Tweener { target = target, kind = kind, end = end, duration = duration, mode = mode };
			tweens.Add(tween);
			return tween;
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
			Add(target, Tweener.Kind.LocalMove, endValue, duration);

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
			Add(target, Tweener.Kind.Scale, endValue, duration);

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			Add(target, Tweener.Kind.Rotate, endValue, duration, mode);

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
			Add(target, Tweener.Kind.LocalRotate, endValue, duration, mode);

		public static Tweener DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			Tweener tween = Add(target, Tweener.Kind.LocalJump, endValue, duration);
			tween.jumpPower = jumpPower;
			tween.jumps = numJumps;
			return tween;
		}

		/// <summary>Pauses every tween of the transform.</summary>
		public static int DOPause(this Transform target)
		{
			List<Tweener> own = tweens.Where(t => t.target == target).ToList();
			own.ForEach(t => t.paused = true);
			return own.Count;
		}

		/// <summary>Kills every tween of the transform, with no OnComplete.</summary>
		public static int DOKill(this Transform target, bool complete = false) => tweens.RemoveAll(t => t.target == target);

		/// <summary>Tweens run whether the object is active or not; one on a destroyed object stops.</summary>
		internal static void Update(float dt)
		{
			Engine.Advance(tweens, tween => !tween.target.gameObject.Alive || tween.Advance(dt));
		}
	}
}
