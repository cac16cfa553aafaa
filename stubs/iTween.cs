// Stand-in for the iTween plug-in: MoveTo and ScaleTo driven by a Hash of arguments (keys in any
// case), the ease types and loop types that the game's scripts use, and Stop, Pause and Resume
// for an object. The engine's frame moves the tweens; oncomplete is sent as a message to
// oncompletetarget, else to the object itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear, easeOutSine, easeOutElastic }

	public enum LoopType { none, loop, pingPong }

	internal static readonly List<iTween> tweens = new List<iTween>();

	GameObject target;
	bool scale;
	Hashtable args;
	Vector3 from;
	Vector3 to;
	float time = 1f;
	float elapsed;
	bool started;
	bool paused;
	bool backwards;
	EaseType ease = EaseType.linear;
	LoopType loop = LoopType.none;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		}
		return table;
	}

	/// <summary>Moves the world position to "position", or to "x" (and "y", "z") where given.</summary>
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

	/// <summary>Scales to "x" and "y" where given.</summary>
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, true);

	static void Launch(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = new iTween { target = target, scale = scale, args = args };
		if (args["time"] != null)
		{
			tween.time = Convert.ToSingle(args["time"]);
		}
		if (args["easetype"] != null)
		{
			tween.ease = args["easetype"] is EaseType e ? e : (EaseType)Enum.Parse(typeof(EaseType), args["easetype"].ToString());
		}
		if (args["looptype"] != null)
		{
			tween.loop = args["looptype"] is LoopType l ? l : (LoopType)Enum.Parse(typeof(LoopType), args["looptype"].ToString());
		}
		tweens.Add(tween);
	}

	public static void Stop(GameObject target) => tweens.RemoveAll(t => t.target == target);

	public static void Pause(GameObject target) => tweens.Where(t => t.target == target).ToList().ForEach(t => t.paused = true);

	public static void Resume(GameObject target) => tweens.Where(t => t.target == target).ToList().ForEach(t => t.paused = false);

	Vector3 Current => scale ? target.transform.localScale : target.transform.position;

	Vector3 Destination()
	{
		Vector3 end = !scale && args["position"] is Vector3 position ? position : Current;
		end.x = args["x"] != null ? Convert.ToSingle(args["x"]) : end.x;
		end.y = args["y"] != null ? Convert.ToSingle(args["y"]) : end.y;
		end.z = args["z"] != null ? Convert.ToSingle(args["z"]) : end.z;
		return end;
	}

	float Curve(float t)
	{
		switch (ease)
		{
			case EaseType.easeOutSine: return Easing.OutSine(t);
			case EaseType.easeOutElastic: return Easing.OutElastic(t);
			default: return Easing.Linear(t);
		}
	}

	/// <summary>Advances the tween; true once it has ended (pingPong and loop never end).</summary>
	bool Advance(float dt)
	{
		if (paused)
		{
			return false;
		}
		if (!started)
		{
			started = true;
			from = Current;
			to = Destination();
		}
		elapsed += dt;
		float t = Math.Min(1, elapsed / time);
		float eased = Curve(t);
		Vector3 value = backwards ? Vector3.Lerp(to, from, eased) : Vector3.Lerp(from, to, eased);
		if (t >= 1)
		{
			value = backwards ? from : to;
		}
		if (scale)
		{
			target.transform.localScale = value;
		}
		else
		{
			target.transform.position = value;
		}
		if (t < 1)
		{
			return false;
		}
		if (loop != LoopType.none)
		{
			elapsed = 0;
			backwards = loop == LoopType.pingPong && !backwards;
			return false;
		}
		if (args["oncomplete"] is string message)
		{
			GameObject receiver = args["oncompletetarget"] as GameObject ?? target;
			receiver.SendMessage(message);
		}
		return true;
	}

	internal static void Update(float dt)
	{
		Engine.Advance(tweens, tween => !tween.target.Alive || tween.Advance(dt));
	}
}
