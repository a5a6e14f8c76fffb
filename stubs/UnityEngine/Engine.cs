// A plain stand-in for the Unity engine, made to run these scripts here; it is not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> builder;
		public static string click;
		internal static List<Object> doomed = new List<Object>();
		internal static string levelToLoad;

		public static void Load(string level) {
			objects.Clear();
			GUI.texts.Clear();
			Application.loadedLevelName = level;
			builder(level);
		}

		public static void Frame(params string[] keys) {
			Input.previous = Input.held;
			Input.held = new HashSet<string>(keys);
			try {
				foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
					if (!behaviour.started && Live(behaviour)) {
						behaviour.started = true;
						Send(behaviour, "Start");
					}
				Send("FixedUpdate");
				foreach (Rigidbody body in Components<Rigidbody>())
					body.transform.position += body.velocity * Time.deltaTime;
				Send("Update");
				foreach (UI.Button button in Components<UI.Button>())
					if (button.gameObject.name == click) {
						click = null;
						button.onClick();
					}
				GUI.texts.Clear();
				Send("OnGUI");
			} finally {
				click = null;
				objects.RemoveAll(doomed.Contains);
				doomed.Clear();
				string level = levelToLoad;
				levelToLoad = null;
				if (level != null)
					Load(level);
			}
		}

		public static void Touch(GameObject a, GameObject b) {
			Collider first = a.GetComponent<Collider>(), second = b.GetComponent<Collider>();
			if (first == null || second == null)
				return;
			bool trigger = first.isTrigger || second.isTrigger;
			Send(a, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? second : new Collision { gameObject = b });
			Send(b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? first : new Collision { gameObject = a });
		}

		public static void Leave(GameObject a, GameObject b) {
			Send(a, "OnCollisionExit", new Collision { gameObject = b });
			Send(b, "OnCollisionExit", new Collision { gameObject = a });
		}

		static List<T> Components<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

		static bool Live(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

		static void Send(string method) {
			foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
				Send(behaviour, method);
		}

		static void Send(GameObject obj, string method, object argument) {
			foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList())
				Send(behaviour, method, argument);
		}

		static void Send(MonoBehaviour behaviour, string method, params object[] arguments) {
			MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null && Live(behaviour))
				found.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : arguments, null);
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02, so every frame is the same time step, unlike Unity, where deltaTime is a
		/// property that follows the real frame time.
		/// </summary>
		public const float deltaTime = 0.02f;
	}

	public enum KeyCode { Return, Escape, Space, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input {
		internal static HashSet<string> held = new HashSet<string>(), previous = held;
		/// <summary>
		/// Reads only the key names handed to Engine.Frame, unlike Unity, which reads the real
		/// keyboard.
		/// </summary>
		public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
		public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !previous.Contains(buttonName);
	}

	public static class Application {
		public static string dataPath = ".", loadedLevelName;
		public static bool hasQuit;
		public static void LoadLevel(string name) => Engine.levelToLoad = name;
		/// <summary>
		/// Only sets a flag for the host loop, while Unity's Quit closes a running player.
		/// </summary>
		public static void Quit() => hasQuit = true;
	}

	public static class Screen {
		public const int width = 1024, height = 768;
	}
}
