// Part of the stand-ins for DOTween and iTween: the standard easing curves that both plug-ins
// move their tweens along, from 0 at t = 0 to 1 at t = 1.
using System;

namespace UnityEngine
{
	internal static class Easing
	{
		const float Back = 1.70158f;

		public static float Linear(float t) => t;

		public static float OutQuad(float t) => 1 - (1 - t) * (1 - t);

		public static float OutSine(float t) => (float)Math.Sin(t * Math.PI / 2);

		public static float OutBack(float t) => 1 + (Back + 1) * Cube(t - 1) + Back * (t - 1) * (t - 1);

		public static float InOutBack(float t)
		{
			const float c = Back * 1.525f;
			return t < 0.5f
				? (2 * t) * (2 * t) * ((c + 1) * 2 * t - c) / 2
				: ((2 * t - 2) * (2 * t - 2) * ((c + 1) * (t * 2 - 2) + c) + 2) / 2;
		}

		public static float OutElastic(float t) =>
			t <= 0 ? 0 : t >= 1 ? 1 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);

		public static float InOutElastic(float t)
		{
			if (t <= 0 || t >= 1)
			{
				return t <= 0 ? 0 : 1;
			}
			double s = Math.Sin((20 * t - 11.125) * (2 * Math.PI / 4.5));
			return (float)(t < 0.5 ? -(Math.Pow(2, 20 * t - 10) * s) / 2 : Math.Pow(2, -20 * t + 10) * s / 2 + 1);
		}

		public static float OutBounce(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1 / d)
			{
				return n * t * t;
			}
			if (t < 2 / d)
			{
				return n * (t -= 1.5f / d) * t + 0.75f;
			}
			if (t < 2.5 / d)
			{
				return n * (t -= 2.25f / d) * t + 0.9375f;
			}
			return n * (t -= 2.625f / d) * t + 0.984375f;
		}

		static float Cube(float v) => v * v * v;
	}
}
