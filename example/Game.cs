/*
 * Turns text commands into game input: Start registers each scene builder under its array position
 * and loads scene 0, and Command splits one line into words and sends it to a tap, a drag, a timed
 * run, a printout of an object or a scene load. Every command that names an object looks it up
 * through Active, which prints a notice and returns null when no active object has that name, and
 * the command then does nothing more. Taps and drags always finish with Engine.Frame, so the
 * scripts see the input before the next line is read.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part of the game: registers a builder for each scene, loads scene 0 and turns typed
/// commands into taps, drags and frames.
/// </summary>
public static class Game
{
	/// <summary>
	/// Number of frames a drag spends moving the pointer, each covering a tenth of the way.
	/// </summary>
	const int DragSteps = 10;

	public static void Start()
	{
		// The array position is the scene index, so "load 3" builds Fridge and Final is 8.
		Action[] scenes = { Scenes.Menu, Scenes.Selection, Scenes.Mixing, Scenes.Fridge, Scenes.MoldColors, Scenes.Packing, Scenes.Bottles, Scenes.Shop, Scenes.Final };
		for (int i = 0; i < scenes.Length; i++)
		{
			Engine.RegisterScene(i, scenes[i]);
		}
		Engine.LoadScene(0);
	}

	/// <summary>
	/// click NAME | drag NAME X Y [S] | drag NAME TARGET [S] | wait S | show NAME | load N;
	/// blank lines and lines that start with # are skipped.
	/// </summary>
	public static void Command(string line)
	{
		// Removing empty entries lets runs of spaces act as one separator: "  wait   2 " gives
		// ["wait", "2"].
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return;
		}
		// The words after the command are rejoined with single spaces, so Click and Show get names
		// that contain spaces, such as "Lipstick mix", whole; Drag gets only single words.
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "click":
				Click(rest);
				break;
			// A drag with fewer than three words, or a wait or load without exactly one argument,
			// falls through to the unknown-command notice.
			case "drag" when words.Length >= 3:
				Drag(words);
				break;
			case "wait" when words.Length == 2:
				Engine.RunSeconds(Number(words[1]));
				break;
			case "show":
				Show(rest);
				break;
			case "load" when words.Length == 2:
				Engine.LoadScene(int.Parse(words[1]));
				break;
			default:
				Console.WriteLine("unknown command: " + line.Trim());
				break;
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same on every machine; a word that is not a
	/// number throws.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static bool IsNumber(string word) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out _);

	static GameObject Active(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			Console.WriteLine("no active object named " + name);
		}
		return go;
	}

	static void Click(string name)
	{
		GameObject go = Active(name);
		if (go == null)
		{
			return;
		}
		if (!Engine.Tap(go))
		{
			Console.WriteLine(name + " takes no tap now");
		}
		Engine.Frame();
	}

	/// <summary>Presses on the piece, moves the pointer over a few frames, holds it, and releases.</summary>
	static void Drag(string[] words)
	{
		GameObject piece = Active(words[1]);
		// "drag item1 3 -2 0.5" reads as a point, (3, -2, 0) held for half a second; "drag item1
		// bowl" drags onto the bowl's position.
		bool toPoint = words.Length >= 4 && IsNumber(words[2]) && IsNumber(words[3]);
		GameObject target = toPoint ? null : Active(words[2]);
		if (piece == null || (!toPoint && target == null))
		{
			return;
		}
		Vector3 end = toPoint ? new Vector3(Number(words[2]), Number(words[3]), 0f) : target.transform.position;
		// The optional hold time follows the two coordinates or the single target name; without it
		// there is no hold.
		int holdWord = toPoint ? 4 : 3;
		float hold = words.Length > holdWord ? Number(words[holdWord]) : 0f;
		Vector3 start = piece.transform.position;
		// The pointer sits on the piece before the press, so the first frame sees the press there.
		Input.mousePosition = start;
		Engine.Press(piece);
		Engine.Frame();
		for (int i = 1; i <= DragSteps; i++)
		{
			// With start (0, 0) and end (5, 0), the ten frames put the pointer at 0.5, 1.0 and so
			// on up to exactly 5.0.
			Input.mousePosition = Vector3.Lerp(start, end, (float)i / DragSteps);
			Engine.Frame();
		}
		Engine.RunSeconds(hold);
		// Releasing and then running a frame lets the scripts handle the release before the next
		// command.
		Engine.Release();
		Engine.Frame();
	}

	static void Show(string name)
	{
		GameObject go = Active(name);
		if (go == null)
		{
			return;
		}
		Transform t = go.transform;
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		Console.WriteLine(name + ": active " + go.activeSelf + ", position " + t.position + ", scale " + t.localScale + ", rotation " + t.eulerAngles
			+ (sprite == null ? "" : ", sprite " + sprite.sprite?.name + ", colour " + sprite.color + ", size " + sprite.size + ", order " + sprite.sortingOrder)
			+ ", parent " + (t.parent == null ? "none" : t.parent.name));
		// Skip(1) drops the first component, the Transform, whose values the line above already
		// printed.
		Console.WriteLine("  components: " + string.Join(", ", go.GetComponents<Component>().Skip(1).Select(Describe)));
	}

	static string Describe(Component c)
	{
		// Behaviours and Colliders report "on" or "off", and Colliders add "trigger"; any other
		// component has no state.
		string state = c is Behaviour b ? (b.enabled ? "on" : "off") : c is Collider col ? (col.enabled ? "on" : "off") + (col.isTrigger ? ", trigger" : "") : null;
		if (c is ParticleSystem particles && particles.isPlaying || c is AudioSource audio && audio.isPlaying)
		{
			state = (state == null ? "" : state + ", ") + "playing";
		}
		// For example "BoxCollider (on, trigger)", "AudioSource (on, playing)" or "Transform".
		return c.GetType().Name + (state == null ? "" : " (" + state + ")");
	}
}
