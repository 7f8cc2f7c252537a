// Stand-in for the Unity engine, which is not here: objects, components and the live scene, with only
// the members the game's scripts call and what the console host needs to drive them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity: false when null or destroyed.
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return ReferenceEquals (this, o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static void Destroy (Object obj)
		{
			// Destroys at once, taking the object out of the scene list now; Unity delays the
			// destruction until after the current Update loop.
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			if (go != null) {
				Engine.objects.Remove (go);
				foreach (GameObject child in Engine.objects.ToArray ())
					if (child.transform.parent == go.transform)
						Destroy (child);
				foreach (Component c in go.components)
					c.destroyed = true;
			} else if (obj is Component) {
				((Component)obj).gameObject.components.Remove ((Component)obj);
			}
			obj.destroyed = true;
		}

		public static void DestroyObject (Object obj)
		{
			Destroy (obj);
		}

		/// <summary>
		/// Accepts only a GameObject here, and any other Object throws InvalidCastException; Unity
		/// also takes a component and keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T> () where T : Component, new()
		{
			return AddComponent (new T ());
		}

		// The host's way to add a script whose inspector fields are already filled, as a scene load does
		// before Awake.
		public T AddComponent<T> (T component) where T : Component
		{
			component.gameObject = this;
			component.name = name;
			Transform t = component as Transform;
			if (t != null) {
				if (transform != null) {
					t.parent = transform.parent;
					t.localPosition = transform.localPosition;
					components.Remove (transform);
				}
				transform = t;
			}
			components.Add (component);
			Engine.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T)
					return c as T;
			return null;
		}

		public T[] GetComponents<T> () where T : class
		{
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T)
					found.Add (c as T);
			return found.ToArray ();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (c.Step ())
				Engine.coroutines.Add (c);
			return c;
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)Engine.Call (this, methodName));
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		float resumeAt;

		// Runs the routine to its next yield when its wait is over; false once it has ended or its
		// object is gone.
		internal bool Step ()
		{
			if (!owner)
				return false;
			if (Time.time < resumeAt)
				return true;
			if (!routine.MoveNext ())
				return false;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Adds local positions up the parent chain only; Unity also applies each parent's rotation
		/// and scale.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent (Transform p)
		{
			Vector3 keep = position;
			parent = p;
			position = keep;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin, anchorMax, offsetMin, offsetMax, sizeDelta;
	}
}
