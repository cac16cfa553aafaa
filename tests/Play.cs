using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts hold static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test begins from a fresh run, started as the example starts it (scene 0 and its first
/// frames), and plays typed commands through the example's scene builders.
/// </summary>
public abstract class Play : IDisposable
{
	readonly TextWriter stdout = Console.Out;
	readonly TextWriter stderr = Console.Error;
	readonly StringWriter output = new StringWriter();
	readonly StringWriter errors = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		Console.SetError(errors);
		Engine.Reset();
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		TsAdsManager.FirstTimeFlag = false;
		s2_MoldColors.colorSel.Clear();
		s6_Shop.itemNmbr.Clear();
		Game.Start();
		Run("wait 0.1");
	}

	protected string Output => output.ToString();

	/// <summary>Runs typed commands, one a line; an exception in a script fails the test.</summary>
	protected void Run(string commands)
	{
		foreach (string line in commands.Split('\n'))
		{
			Game.Command(line);
		}
		Assert.True(!errors.ToString().Contains("[engine] exception"), errors.ToString());
	}

	/// <summary>Loads a scene with the product and moulds that the scenes before it leave.</summary>
	protected void LoadWith(int scene, int product, params int[] molds)
	{
		GameManager.Instance.selBtn = product;
		s1_Lipstick.moldNumber.AddRange(molds);
		Run("load " + scene + "\nwait 0.1");
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static Vector3 Pos(string name) => Find(name).transform.position;

	protected static SpriteRenderer Sprite(string name) => Find(name).GetComponent<SpriteRenderer>();

	protected static bool Enabled(string button) => Find(button).GetComponent<tk2dButton>().enabled;

	protected static bool Playing(string particles) => Find(particles).GetComponent<ParticleSystem>().isPlaying;

	public void Dispose()
	{
		Console.SetOut(stdout);
		Console.SetError(stderr);
	}
}
