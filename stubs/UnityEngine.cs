// Stand-in for the Unity engine and the ad SDK's Android side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static void DontDestroyOnLoad(Object target) { }
		public static T FindObjectOfType<T>() => MonoBehaviour.All().OfType<T>().FirstOrDefault();
	}
	public class GameObject : Object
	{
		public static Dictionary<string, GameObject> scene = new();
		public List<MonoBehaviour> components = new();
		public GameObject(string name) { this.name = name; scene[name] = this; }
		/// <summary>
		/// An unknown name throws KeyNotFoundException here, unlike Unity's Find, which returns
		/// null.
		/// </summary>
		public static GameObject Find(string name) => scene[name];
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			c.Invoke("Awake");
			return c;
		}
		public void SendMessage(string method, object value) => components.ForEach(c => c.Invoke(method, value));
	}
	public class MonoBehaviour : Object
	{
		public GameObject gameObject;
		static Dictionary<IEnumerator, float> waits = new();
		public object Invoke(string method, object value = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// Calls the method at once by reflection and passes value, unlike Unity's Invoke,
			// which takes a delay in seconds.
			return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
		public void StartCoroutine(string methodName, object value = null) => Step((IEnumerator)Invoke(methodName, value));
		static void Step(IEnumerator routine)
		{
			waits.Remove(routine);
			if (routine.MoveNext()) waits[routine] = Time.realtimeSinceStartup + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
		}
		public static List<MonoBehaviour> All() => GameObject.scene.Values.SelectMany(o => o.components).ToList();
		public static void Frame(float seconds)
		{
			Time.realtimeSinceStartup += seconds;
			All().ForEach(c => c.Invoke("Update"));
			waits.Keys.Where(r => waits[r] <= Time.realtimeSinceStartup).ToList().ForEach(Step);
			Input.touchCount = 0;
		}
	}
	public record WaitForSeconds(float seconds);
	public static class Time { public static float realtimeSinceStartup; }
	public static class Input
	{
		public static int touchCount;
		public static Vector3 mousePosition;
		/// <summary>
		/// Ignores the button and stays true while touchCount is above zero, unlike Unity, which
		/// reports only the frame of the press.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => touchCount > 0;
	}
	public struct Vector3 { public float x, y; }
	public struct Rect
	{
		public float x, y, width, height;
		public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();
		public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => ints[key] = value;
	}
	public class AudioClip : Object { }
	public class AudioSource : MonoBehaviour
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + clip.name);
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
		public T GetStatic<T>(string field) where T : new() => new T();
	}
	public class AndroidJavaObject
	{
		public void Call(string method, params object[] args) => Debug.Log("Android " + method + "(" + string.Join(", ", args) + ")");
	}
}
