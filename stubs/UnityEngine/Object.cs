// Stand-in of the Unity engine (not Unity itself): objects, components and scripts, with only the
// members that the game's scripts call. The frame loop that drives them is in Engine.cs.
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

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		// A destroyed object tests as null and as false, as in Unity.
		public static bool operator == (Object a, Object b)
		{
			return IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b);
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

		public override string ToString ()
		{
			// Unity adds the type in parentheses after the name; this stub returns the bare name.
			return name;
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj)
		{
			if (obj)
				Engine.destroyQueue.Add (obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			// For a child object this stub keeps its whole root hierarchy. Unity applies
			// DontDestroyOnLoad only to root objects and warns for others.
			go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keepOnLoad;
		bool active = true;

		public Transform transform { get; }
		public string tag { get; set; } = "Untagged";
		public GameObject gameObject { get { return this; } }

		public GameObject (string name)
		{
			this.name = name;
			// Every object here gets a RectTransform, while in Unity only UI objects have one.
			transform = new RectTransform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.ActiveChanged (this, !was);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.GetComponent<T> () != null)
					return t.GetComponent<T> ();
			return default (T);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		// What [RequireComponent] names is added first; a script is made as Unity makes it, and
		// wakes at once when its object is active.
		public Component AddComponent (Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes (typeof(RequireComponent), true))
				if (GetComponent (need.type) == null)
					AddComponent (need.type);
			var component = (Component)Activator.CreateInstance (type, true);
			component.gameObject = this;
			foreach (var field in type.GetFields ().Where (f => f.GetValue (component) == null)) {
				if (field.FieldType == typeof(string))
					field.SetValue (component, string.Empty);
				else if (field.FieldType.IsArray)
					field.SetValue (component, Array.CreateInstance (field.FieldType.GetElementType (), 0));
			}
			components.Add (component);
			if (component is MonoBehaviour script && activeInHierarchy)
				script.Wake ();
			return component;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, object value)
		{
			SendMessage (methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (var script in GetComponents<MonoBehaviour> ())
				received |= Engine.Call (script, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> ()
		{
			return gameObject.GetComponents<T> ();
		}

		public T GetComponentInParent<T> ()
		{
			return gameObject.GetComponentInParent<T> ();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				EnabledChanged ();
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }

		internal virtual void EnabledChanged ()
		{
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		internal void Wake ()
		{
			if (!awake) {
				awake = true;
				Engine.Call (this, "Awake", null);
			}
			if (enabled)
				Engine.Call (this, "OnEnable", null);
		}

		internal override void EnabledChanged ()
		{
			if (awake && gameObject.activeInHierarchy)
				Engine.Call (this, enabled ? "OnEnable" : "OnDisable", null);
		}

		// Runs at once up to the first yield.
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (coroutine);
			coroutine.Step ();
			return coroutine;
		}

		public void StopAllCoroutines ()
		{
			Engine.coroutines.RemoveAll (c => c.owner == this);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (Tuple.Create (this, methodName, Time.time + time));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int resumeFrame;
		internal float resumeTime;

		// A number or null waits one frame, WaitForSeconds that much game time.
		internal void Step ()
		{
			if (!routine.MoveNext ()) {
				Engine.coroutines.Remove (this);
				return;
			}
			resumeFrame = Time.frameCount + 1;
			// Yielding a Coroutine here waits a single frame, whereas Unity resumes only after
			// that coroutine has finished.
			resumeTime = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
