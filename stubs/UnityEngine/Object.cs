// Stand-in for Unity's object model: Object (null once destroyed), GameObject, Component,
// Behaviour, MonoBehaviour and its coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Alive { get { return !destroyed; } }

		static bool IsNull (Object o)
		{
			return (object)o == null || !o.Alive;
		}

		public static bool operator == (Object a, Object b)
		{
			return IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public override bool Equals (object other)
		{
			return other is Object o ? this == o : other == null && IsNull (this);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Only a GameObject can be cloned in this stub, so a Component passed in fails the cast,
		/// while Unity clones the component's GameObject and returns the copied component.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			if (!original) {
				throw new ArgumentException ("The Object you want to instantiate is null.");
			}
			return (T)(Object)Host.Clone ((GameObject)(Object)original, position, rotation);
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			if (obj) {
				Host.Doom (obj, t);
			}
		}

		public static void DestroyObject (Object obj)
		{
			Destroy (obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, inScene, keep;

		public string tag { get; set; } = "Untagged";

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool scene)
		{
			this.name = name;
			components.Add (new Transform { gameObject = this });
			if (scene) {
				Host.Enter (this);
			}
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return (Transform)components [0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && inScene && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active == value) {
				return;
			}
			var subtree = Host.Subtree (this).Where (g => g.activeInHierarchy != value).ToList ();
			active = value;
			foreach (var g in subtree.Where (g => g.activeInHierarchy == value)) {
				Host.Switch (g, value);
			}
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> ()
		{
			return Host.Subtree (this).Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			if (c is Transform t) {
				t.localScale = transform.localScale;
				components [0] = t;
			} else {
				components.Add (c);
			}
			if (activeInHierarchy && c is Behaviour b) {
				Host.Wake (b);
			}
			return c;
		}

		public static GameObject Find (string name)
		{
			return Host.Active ().FirstOrDefault (g => g.name == name);
		}

		/// <summary>
		/// No tag list is kept here, so an undefined tag finds nothing (null, or an empty array
		/// from FindGameObjectsWithTag), while Unity throws a UnityException for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindWithTag (string tag)
		{
			return Host.Active ().FirstOrDefault (g => g.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Host.Active ().Where (g => g.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool Alive { get { return !destroyed && gameObject.Alive; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awake, started;

		public bool enabled {
			get { return on; }
			set {
				if (on != value) {
					on = value;
					if (gameObject.activeInHierarchy) {
						Host.Send (this, value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Host.Start (new Coroutine { owner = this, routine = routine });
		}

		public void StopCoroutine (Coroutine routine)
		{
			routine.done = true;
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			StartCoroutine (Repeat (methodName, time, repeatRate));
		}

		IEnumerator Repeat (string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds (time);
			while (true) {
				Host.Send (this, methodName);
				yield return new WaitForSeconds (repeatRate);
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wake;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
