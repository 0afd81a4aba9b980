// Stand-in for Unity's engine services, not Unity itself: time, input, logging, stored prefs, sound,
// quality, physics components and scene loading, each doing only what the scripts in src/ use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time, timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static int touchCount { get; internal set; }
		/// <summary>
		/// This stub knows only Escape; Unity reports any key in the frame it goes down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && Engine.escape;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		/// <summary>
		/// This stub only prints play and the clip's name, where Unity's AudioSource.Play plays the
		/// clip.
		/// </summary>
		public void Play() => Debug.Log("play " + clip?.name);
	}

	public enum QualityLevel { Fastest, Fast, Simple }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class AsyncOperation
	{
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
		internal int scene;
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loadedLevel;
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadAsync(name);
		/// <summary>
		/// This stub prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("open " + url);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.LoadScene(Engine.IndexOf(sceneName));
		public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
	}
}
