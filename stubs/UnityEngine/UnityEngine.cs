// A stand-in for the Unity engine: only the members that the scripts in src/ use. The host sets
// the screen and the tilt, and PlayerLoop.Frame plays one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public void Normalize() { this = this * (1 / (float)Math.Sqrt(sqrMagnitude)); }
		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public static class Mathf
	{
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
	}

	public static class Screen { public static int width, height; }
	public static class Input { public static Vector3 acceleration; }
	/// <summary>
	/// deltaTime stays fixed at 1/60 here, unlike Unity, which measures each frame.
	/// </summary>
	public static class Time { public static float deltaTime = 1f / 60, time; }

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// No parents here: world is local.
		public Vector3 position { get { return localPosition; } set { localPosition = value; } }
		public void Translate(Vector3 v) { localPosition = new Vector3(localPosition.x + v.x, localPosition.y + v.y, localPosition.z + v.z); }
	}

	public class GameObject
	{
		public Transform transform = new Transform();
		public bool activeSelf = true;
		public void SetActiveRecursively(bool state) { activeSelf = state; }
		/// <summary>
		/// Unity runs Awake and OnEnable inside AddComponent. This stub has no Awake and puts off
		/// OnEnable and Start until the next Frame.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T script = new T();
			script.gameObject = this;
			PlayerLoop.added.Add(script);
			return script;
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public void StartCoroutine(IEnumerator routine) { PlayerLoop.Step(routine); }
	}

	// The engine's part: each call plays one frame.
	public static class PlayerLoop
	{
		internal static List<MonoBehaviour> added = new List<MonoBehaviour>();
		static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		// Each coroutine and when it runs next.
		static Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float>();

		public static void Frame()
		{
			List<MonoBehaviour> starting = added;
			added = new List<MonoBehaviour>();
			foreach (MonoBehaviour script in starting)
			{
				Send(script, "OnEnable");
				Send(script, "Start");
			}
			scripts.AddRange(starting);
			foreach (MonoBehaviour script in scripts)
				Send(script, "Update");
			Time.time += Time.deltaTime;
			foreach (IEnumerator routine in new List<IEnumerator>(routines.Keys))
				if (routines[routine] <= Time.time)
					Step(routine);
		}

		internal static void Step(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines[routine] = Time.time + (wait == null ? 0 : wait.seconds);
			}
			else
				routines.Remove(routine);
		}

		static void Send(MonoBehaviour script, string message)
		{
			// Only non-public methods are found, so a public Update or Start is never called here,
			// unlike in Unity.
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(script, null);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	// Keeps the open scenes' names.
	public static class SceneManager
	{
		public static List<string> scenes = new List<string>();
		/// <summary>
		/// Loads at once and returns nothing, unlike Unity, which returns an AsyncOperation and
		/// finishes later.
		/// </summary>
		public static void LoadSceneAsync(string name, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
				scenes.Clear();
			scenes.Add(name);
		}
	}
}
