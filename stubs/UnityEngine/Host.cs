// Stand-in for the Unity player loop: the host's part. It keeps the scene, steps frames (Start,
// FixedUpdate and physics, Update, coroutines, end-of-frame destroys and level loads), delivers
// trigger contacts and builds prefabs, which live outside the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		static readonly List<Coroutine> routines = new List<Coroutine> ();
		static readonly List<(Object obj, double at)> doomed = new List<(Object, double)> ();
		internal static object level;
		internal static double time;
		static int frame;

		// The engine starts from the state that Reset gives.
		static Host ()
		{
			Reset ();
		}

		public static GameObject Prefab (string name)
		{
			return new GameObject (name, false);
		}

		public static void Reset ()
		{
			scene.ForEach (g => g.destroyed = true);
			scene.Clear ();
			routines.Clear ();
			doomed.Clear ();
			level = null;
			time = frame = 0;
			Time.timeScale = 1f;
			Time.deltaTime = Time.timeSinceLevelLoad = 0f;
			PlayerPrefs.DeleteAll ();
			Input.axes.Clear ();
			Input.keysDown.Clear ();
			Input.acceleration = default;
			Application.platform = default;
			Application.loadedLevel = 0;
			Application.loadedLevelName = Application.openedURL = null;
			AudioListener.pause = false;
			Screen.orientation = default;
			Screen.width = 720;
			Screen.height = 1280;
		}

		public static void Step (float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Starts ();
			if (Time.deltaTime > 0f) {
				// FixedUpdate and the body moves run once per Step with the frame's delta. Unity
				// runs them on a fixed timestep, as often as each frame needs.
				Each ("FixedUpdate");
				foreach (var body in Active ().Select (g => g.GetComponent<Rigidbody> ()).Where (r => r != null).ToList ()) {
					body.Move (Time.deltaTime);
				}
			}
			Each ("Update");
			foreach (var c in routines.ToList ()) {
				c.done |= !c.owner || !c.owner.gameObject.activeInHierarchy;
				if (!c.done && c.frame < frame && time >= c.wake) {
					Run (c);
				}
			}
			routines.RemoveAll (c => c.done);
			foreach (var d in doomed.Where (d => d.at <= time).ToList ()) {
				doomed.Remove (d);
				Kill (d.obj);
			}
			if (level != null) {
				scene.Where (g => !Kept (g)).ToList ().ForEach (Kill);
				Application.Loaded (level);
				level = null;
				Time.timeSinceLevelLoad = 0f;
			}
			Input.keysDown.Clear ();
		}

		// A new object's Start runs before any contact reaches it.
		static void Starts ()
		{
			foreach (var b in Live ().Where (b => !b.started)) {
				b.started = true;
				Send (b, "Start");
			}
		}

		public static void Trigger (GameObject a, GameObject b, bool exit = false)
		{
			Starts ();
			Contact (a, b, exit ? "OnTriggerExit" : "OnTriggerEnter");
			Contact (b, a, exit ? "OnTriggerExit" : "OnTriggerEnter");
		}

		static void Contact (GameObject to, GameObject from, string message)
		{
			if (to.activeInHierarchy) {
				// A missing Collider is added so the message has one to pass. Unity reports
				// triggers only between objects that have colliders.
				var collider = from.GetComponent<Collider> () ?? from.AddComponent<Collider> ();
				foreach (var c in to.components.ToList ().Where (c => c.Alive)) {
					Send (c, message, collider);
				}
			}
		}

		internal static IEnumerable<GameObject> Active ()
		{
			return scene.Where (g => g.activeInHierarchy);
		}

		internal static IEnumerable<GameObject> Subtree (GameObject root)
		{
			return scene.Where (g => g != root && Above (g, root)).Prepend (root);
		}

		static bool Above (GameObject g, GameObject root)
		{
			for (var t = g.transform.parentTransform; (object)t != null; t = t.parentTransform) {
				if (ReferenceEquals (t.gameObject, root)) {
					return true;
				}
			}
			return false;
		}

		static bool Kept (GameObject g)
		{
			return g.keep || g.transform.parent != null && Kept (g.transform.parent.gameObject);
		}

		static IEnumerable<Behaviour> Live ()
		{
			foreach (var g in scene.ToList ()) {
				foreach (var b in g.components.OfType<Behaviour> ().ToList ()) {
					if (b.Alive && b.enabled && g.activeInHierarchy) {
						yield return b;
					}
				}
			}
		}

		static void Each (string message)
		{
			foreach (var b in Live ().Where (b => b.started)) {
				Send (b, message);
			}
		}

		internal static void Send (Component c, string message, params object[] args)
		{
			var m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters ().Length == args.Length) {
				m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}

		internal static void Enter (GameObject g)
		{
			g.inScene = true;
			scene.Add (g);
			if (g.activeInHierarchy) {
				Switch (g, true);
			}
		}

		internal static void Wake (Behaviour b)
		{
			if (!b.awake) {
				b.awake = true;
				Send (b, "Awake");
			}
			if (b.enabled) {
				Send (b, "OnEnable");
			}
		}

		internal static void Switch (GameObject g, bool on)
		{
			foreach (var b in g.components.OfType<Behaviour> ().ToList ()) {
				if (on) {
					Wake (b);
				} else if (b.enabled) {
					Send (b, "OnDisable");
				}
			}
			routines.ForEach (c => c.done |= !on && ReferenceEquals (c.owner.gameObject, g));
		}

		internal static Coroutine Start (Coroutine c)
		{
			routines.Add (c);
			Run (c);
			return c;
		}

		static void Run (Coroutine c)
		{
			if (!c.routine.MoveNext ()) {
				c.done = true;
				return;
			}
			// Any yielded value other than WaitForSeconds, including a nested coroutine, resumes
			// on the next frame. Unity would wait for a nested coroutine to finish.
			var wait = c.routine.Current as WaitForSeconds;
			c.wake = time + (wait != null ? wait.seconds : 0f);
			c.frame = frame;
		}

		internal static void Doom (Object obj, float delay)
		{
			doomed.Add ((obj, time + delay));
		}

		static void Kill (Object obj)
		{
			if (!obj) {
				return;
			}
			if (obj is Component c) {
				Drop (c);
				c.gameObject.components.Remove (c);
				return;
			}
			foreach (var g in Subtree ((GameObject)obj).Reverse ().ToList ()) {
				g.components.ToList ().ForEach (Drop);
				g.destroyed = true;
				scene.Remove (g);
			}
		}

		static void Drop (Component c)
		{
			if (c is Behaviour b) {
				if (b.enabled && c.gameObject.activeInHierarchy) {
					Send (b, "OnDisable");
				}
				Send (b, "OnDestroy");
			}
			c.destroyed = true;
		}

		internal static GameObject Clone (GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject (original.name + "(Clone)", false) { tag = original.tag, active = original.active };
			copy.components.Clear ();
			var map = new Dictionary<object, object> { [original] = copy };
			// Only the original's own components are copied, not its children, unlike Unity's
			// Instantiate, which clones the whole hierarchy.
			foreach (var c in original.components) {
				var n = (Component)Activator.CreateInstance (c.GetType ());
				n.gameObject = copy;
				copy.components.Add (n);
				map [c] = n;
			}
			foreach (var c in original.components) {
				Copy (c, (Component)map [c], map);
			}
			copy.transform.parentTransform = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Enter (copy);
			return copy;
		}

		static void Copy (Component from, Component to, Dictionary<object, object> map)
		{
			bool engine = from.GetType ().Assembly == typeof (Host).Assembly;
			for (var t = from.GetType (); t != typeof (Component); t = t.BaseType) {
				foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Script fields are copied only when public, unlike Unity, which also copies
					// private fields marked SerializeField.
					if (t == typeof (Behaviour) ? f.Name == "on" : engine || f.IsPublic) {
						var v = f.GetValue (from);
						f.SetValue (to, v != null && map.TryGetValue (v, out var m) ? m : v);
					}
				}
			}
		}
	}
}
