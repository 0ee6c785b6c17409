// Stand-in for the Unity engine (not Unity's code): time, input, settings, scenes and physics queries.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double realtime;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.now; } }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { Escape = 27, L = 108, Y = 121 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
	}

	public enum ScreenOrientation { Unknown = 0, LandscapeLeft = 3 }

	public static class Screen
	{
		public static ScreenOrientation orientation { get; set; }
		public static bool lockCursor { get; set; }
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		public static void OpenURL(string url) { Host.openedURL = url; }
	}

	// Kept in memory for the run of the program, as on a device between scenes.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue) { return prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class QualitySettings
	{
		static int level = 5;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	public static class Shader
	{
		public static int globalMaximumLOD { get; set; } = int.MaxValue;
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}

	public static class LayerMask
	{
		static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

		// Unity's built-in layers; a project layer takes the next free index the first time it is named.
		public static int NameToLayer(string layerName)
		{
			if (!layers.Contains(layerName)) layers.Add(layerName);
			return layers.IndexOf(layerName);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		// Casts against the enabled BoxColliders of active objects (axis-aligned, scaled); the nearest hit wins.
		// A ray that starts inside a box does not hit it, as in Unity.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (GameObject go in Host.objects)
			{
				if (go.destroyed || !go.activeInHierarchy || !(go.GetComponent<BoxCollider>() is BoxCollider box) || !box.enabled) continue;
				Vector3 s = go.transform.localScale, c = go.transform.position + Vector3.Scale(box.center, s), half = Vector3.Scale(box.size, s) / 2;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, dir = { d.x, d.y, d.z }, h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(dir[i]) < 1e-8f) { if (Math.Abs(o[i]) > h[i]) far = -1; continue; }
					float t1 = (-h[i] - o[i]) / dir[i], t2 = (h[i] - o[i]) / dir[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near >= 0 && near <= best) { best = near; hitInfo = new RaycastHit { collider = box, distance = near }; }
			}
			return hitInfo.collider != null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	// Scenes are not rebuilt: loading one records the name asked for.
	public static class SceneManager
	{
		internal static Scene active;
		public static Scene GetActiveScene() { return active; }
		public static void LoadScene(string sceneName) { active = new Scene { name = sceneName }; }
	}
}
