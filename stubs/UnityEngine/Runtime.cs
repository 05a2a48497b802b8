// Stand-in for the Unity engine: time, input, application, screen, prefs, resources, log, physics
// queries and Social (an in-memory score board in place of Game Center). The host sets what a player
// or device would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// A fixed step by default. Unity measures deltaTime from each real frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
		public static float time;
		public static float timeScale = 1.0f;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		internal static HashSet<string> keysDown = new HashSet<string>();
		internal static HashSet<int> buttonsDown = new HashSet<int>();

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key.ToString().ToLower()); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }

		// The host's entries: down for the next frame only.
		public static void PressKey(string name) { keysDown.Add(name); }
		public static void PressMouseButton(int button) { buttonsDown.Add(button); }
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static bool isEditor;
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string loadedLevelName = "";
		public static bool quitRequested;
		public static List<string> openedURLs = new List<string>();
		internal static string pendingLevel;

		// At the end of the frame every object is destroyed and the level's name recorded.
		public static void LoadLevel(string name) { pendingLevel = name; }
		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { openedURLs.Add(url); }
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

		private static T Get<T>(string key, T defaultValue)
		{
			object v;
			return (prefs.TryGetValue(key, out v) && v is T) ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0.0f) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Resources
	{
		// The art is missing: a blank placeholder named after the path.
		public static Object Load(string path)
		{
			// Gives an object for any path. Unity returns null when nothing is found at the path.
			Texture2D tex = new Texture2D(1, 1);
			tex.name = path;
			return tex;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Physics
	{
		// Against each collider's bounds: the nearest enabled collider of an active object on a masked layer.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			hit.distance = distance;
			foreach (GameObject go in Host.objects)
			{
				Collider c = go.collider;
				float t;
				if (null != c && c.enabled && go.activeInHierarchy && 0 != ((1 << go.layer) & layerMask) && Intersect(ray, c.bounds, out t) && t <= hit.distance)
				{
					hit.distance = t;
					hit.point = ray.origin + ray.direction * t;
					hit.collider = c;
				}
			}
			return null != hit.collider;
		}

		private static bool Intersect(Ray ray, Bounds b, out float tMin)
		{
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z };
			float[] hi = { b.max.x, b.max.y, b.max.z };
			float tMax = float.MaxValue;
			// With tMin starting at 0, a ray whose origin lies inside a box hits it at distance 0.
			// Unity's raycast skips colliders that contain the ray's origin.
			tMin = 0.0f;
			for (int i = 0; i < 3; ++i)
			{
				if (Math.Abs(d[i]) < 1e-6f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
					{
						return false;
					}
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i];
				float t2 = (hi[i] - o[i]) / d[i];
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
			}
			return tMin <= tMax;
		}
	}

	// In place of Game Center: one in-memory board a name, keeping each user's best score.
	public static class Social
	{
		private class Score : IScore
		{
			public string userID { get; set; }
			public long value { get; set; }
			public int rank { get; set; }
		}

		public static string localUserID = "Player";
		internal static Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!boards.ContainsKey(board))
			{
				boards[board] = new Dictionary<string, long>();
			}
			long best;
			if (!boards[board].TryGetValue(localUserID, out best) || best < score)
			{
				boards[board][localUserID] = score;
			}
			callback(true);
		}

		public static void LoadScores(string board, Action<IScore[]> callback)
		{
			Dictionary<string, long> scores;
			if (!boards.TryGetValue(board, out scores))
			{
				scores = new Dictionary<string, long>();
			}
			int rank = 0;
			callback(scores.OrderByDescending(s => s.Value).Select(s => (IScore)new Score { userID = s.Key, value = s.Value, rank = ++rank }).ToArray());
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IScore
	{
		string userID { get; }
		long value { get; }
		int rank { get; }
	}
}
