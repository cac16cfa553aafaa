// Stand-in for the Unity engine's static services that the game's scripts call (Application,
// SceneManager, PlayerPrefs, Resources, Debug, Random, Time, Input, Screen, Cursor) and for the
// coroutine yield types. PlayerPrefs keeps its values for the run; Resources gives blank
// placeholder sprites, as the art is missing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.RequestLoad(index);

		/// <summary>Prints the address that it would open.</summary>
		public static void OpenURL(string url) => Console.WriteLine("[engine] open " + url);
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Resources
	{
		/// <summary>A blank placeholder named after the last part of the path.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			T asset = new T();
			asset.name = path.Substring(path.LastIndexOf('/') + 1);
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		internal static System.Random source = new System.Random();

		/// <summary>The upper bound is left out, as in Unity.</summary>
		public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);

		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float deltaTime => Engine.FrameTime;
	}

	public static class Input
	{
		/// <summary>Set by the host, in screen units (which are world units here).</summary>
		public static Vector3 mousePosition { get; set; }
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation { get; set; }
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public sealed class Coroutine { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
	}
}

// Namespaces that the scripts only import; a namespace exists for the compiler only with a type in it.
namespace UnityEngine.UI
{
	internal static class Namespace { }
}

namespace UnityEngine.SocialPlatforms
{
	internal static class Namespace { }
}
