// Stand-in for Unity: objects, components and the scene, with only the members the game's scripts
// call. As in Unity, a destroyed object equals null and is false.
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
		internal bool destroyed;

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		public override bool Equals (object o)
		{
			return base.Equals (o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Without a delay the object goes at once here, unlike Unity, which destroys it at the end
		/// of the current frame.
		/// </summary>
		public static void Destroy (Object obj, float t = 0.0f)
		{
			if (t > 0) {
				Engine.DestroyLater (obj, t);
			} else if (obj is GameObject go) {
				go.destroyed = true;
				Engine.objects.Remove (go);
				foreach (Component c in go.components)
					c.destroyed = true;
				foreach (Transform child in go.transform.children)
					Destroy (child.gameObject);
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			}
		}

		/// <summary>
		/// Does nothing here, unlike Unity, which keeps the object across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
		}

		public static GameObject Instantiate (GameObject original)
		{
			GameObject copy = new GameObject (original.name);
			foreach (Component c in original.components) {
				Component twin = c is Transform ? copy.transform : (Component)Activator.CreateInstance (c.GetType ());
				// Only public fields are copied and reference values are shared with the original,
				// unlike Unity, which also copies serialized private fields and gives the copy its
				// own arrays.
				foreach (FieldInfo field in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
					field.SetValue (twin, field.GetValue (c));
				if (twin != copy.transform)
					copy.Attach (twin);
			}
			foreach (Transform child in original.transform.children)
				Instantiate (child.gameObject).transform.SetParent (copy.transform, false);
			return copy;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.objects.SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();

		public Transform transform { get; }

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = Attach (new RectTransform ());
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			return Attach (new T ());
		}

		internal T Attach<T> (T component) where T : Component
		{
			component.gameObject = this;
			components.Add (component);
			JsonUtility.FillEmpty (component);
			component.Call ("Awake");
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToList ())
				c.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal void Call (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartCoroutine (this, routine);
		}

		public void StopAllCoroutines ()
		{
			Engine.StopCoroutines (this);
		}

		// Nothing in the scripts calls Invoke, so nothing is ever pending.
		public bool IsInvoking (string methodName)
		{
			return false;
		}

		public void CancelInvoke (string methodName)
		{
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		internal List<Transform> children = new List<Transform> ();

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>
		/// The child is not removed from an old parent's list and worldPositionStays is ignored,
		/// unlike Unity, where a transform has one parent.
		/// </summary>
		public void SetParent (Transform parent, bool worldPositionStays = true)
		{
			parent.children.Add (this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
