// Stand-in for the Unity engine: only the members that the scripts, the other stand-ins and the
// start call. No drawing, physics or sound.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	
	public class Object {
		public string name;
		
		public static Object FindObjectOfType(Type type)
		{
			foreach(GameObject o in GameObject.scene)
				if(o.activeSelf)
					foreach(Component c in o.components)
						if(type.IsInstanceOfType(c)) return c;
			return null;
		}
	}
	
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}
	
	public class MonoBehaviour : Component {}
	
	public class Collider : Component {}
	
	public class Rigidbody : Component {
		public Vector3 velocity;
	}
	
	public class Transform {
		public Vector3 position;
		public Vector3 localEulerAngles;
	}
	
	public class GameObject : Object {
		// The objects of the loaded scene; a load puts a new list here.
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public string tag;
		public Transform transform = new Transform();
		public bool activeSelf = true;
		
		public GameObject(string name) { this.name = name; scene.Add(this); }
		
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		
		public void SetActive(bool value) { activeSelf = value; }
		
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			return c;
		}
		
		public T GetComponent<T>() where T : Component { return components.Find(c => c is T) as T; }
		
		public static GameObject Find(string name) { return scene.Find(o => o.activeSelf && o.name == name); }
		
		// Calls the method, private ones too, on each component that has it; the value goes only
		// to a method that takes a parameter.
		public void SendMessage(string methodName, object value = null)
		{
			foreach(Component c in components)
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}
	
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
	
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		
		public static float Distance(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z).magnitude; }
		
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}
	
	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}
	
	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
	
	public static class Application {
		public static string loadedLevelName;
		// Makes a scene's objects as its scene file holds them; set by the start.
		public static Action<string> sceneBuilder;
		
		public static void LoadLevel(string name)
		{
			GameObject.scene = new List<GameObject>();
			loadedLevelName = name;
			sceneBuilder(name);
			foreach(GameObject o in GameObject.scene.ToArray()) o.SendMessage("Start");
		}
		
		// No browser here: the address is written out.
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}
	
	public static class PlayerPrefs {
		static Dictionary<string, float> prefs = new Dictionary<string, float>();
		public static float GetFloat(string key) { float v; return prefs.TryGetValue(key, out v) ? v : 0; }
		public static int GetInt(string key) { return (int)GetFloat(key); }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
	}
}
