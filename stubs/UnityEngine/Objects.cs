// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): names, hierarchy, activation, components, Find,
// Destroy at the end of the frame, Instantiate, SendMessage. The frames are run by Stubs.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Stubs;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		public static void Destroy(Object obj) { Engine.DestroyAtEndOfFrame(obj); }

		public static T Instantiate<T>(T original) where T : Object
		{
			if (original is GameObject go) { return go.Clone(null) as T; }
			// Only a GameObject can be copied here; Unity also instantiates components and other
			// assets, which throw in this stub.
			throw new NotSupportedException("Instantiate of " + original.GetType().Name);
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		internal bool isPrefab;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new RectTransform();
			transform.Attach(this);
			components.Add(transform);
			Engine.Register(this);
		}

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) { return; }
			activeSelf = value;
			if (value && activeInHierarchy) { Engine.AwakeTree(this); }
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) { if (c is T t) { return t; } }
			return null;
		}

		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.Attach(this);
			components.Add(c);
			if (activeInHierarchy) { Engine.AwakeComponent(c); }
			return c;
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects().FirstOrDefault(go => go.activeInHierarchy && go.PathMatches(name));
		}

		internal bool PathMatches(string path)
		{
			string[] parts = path.Split('/');
			Transform t = transform;
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (t == null || t.gameObject.name != parts[i]) { return false; }
				t = t.parent;
			}
			return true;
		}

		/// <summary>Calls METHOD on every MonoBehaviour of this object, as a button's event does.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool found = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
			{
				foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				{
					ParameterInfo[] ps = m.GetParameters();
					int required = ps.Count(p => !p.IsOptional);
					int given = value == null ? 0 : 1;
					if (m.Name != methodName || given > ps.Length || given < required) { continue; }
					object[] args = ps.Select((p, i) => i < given ? Convert(value, p.ParameterType) : p.DefaultValue).ToArray();
					found = true;
					object result = Engine.Guard(() => m.Invoke(mb, args), mb.GetType().Name + "." + methodName);
					if (result is IEnumerator routine) { mb.StartCoroutine(routine); }
					break;
				}
			}
			if (!found) { Debug.LogError("SendMessage " + methodName + " has no receiver on " + name); }
		}

		private static object Convert(object value, Type type)
		{
			// A string argument is parsed into the parameter's type, so "true" reaches a bool and
			// "3" an int; Unity passes the value unchanged.
			if (value is string s && type != typeof(string))
			{
				if (type == typeof(bool)) { return bool.Parse(s); }
				return System.Convert.ChangeType(s, type, System.Globalization.CultureInfo.InvariantCulture);
			}
			return value;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : string.Empty));
			copy.activeSelf = activeSelf;
			copy.transform.CopyLocals(transform);
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component cc = c.CloneFor(copy);
				copy.components.Add(cc);
			}
			foreach (Transform child in transform.children) { child.gameObject.Clone(copy.transform); }
			copy.transform.parent = parent;
			if (parent == null && copy.activeInHierarchy) { Engine.AwakeTree(copy); }
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		internal bool awoken;
		internal bool started;

		internal void Attach(GameObject owner)
		{
			gameObject = owner;
			name = owner.name;
		}

		internal Component CloneFor(GameObject owner)
		{
			// A shallow copy: fields that refer to objects in the original hierarchy still refer
			// to the originals, where Unity points them at the matching copies.
			Component c = (Component)MemberwiseClone();
			c.awoken = false;
			c.started = false;
			c.Attach(owner);
			return c;
		}

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public void Invoke(string methodName, float time)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			Engine.StartCoroutine(this, InvokeLater(m, time));
		}

		private IEnumerator InvokeLater(MethodInfo m, float time)
		{
			yield return new WaitForSeconds(time);
			m.Invoke(this, null);
		}
	}

	public sealed class Coroutine { }

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				// Local values are kept, so the world position moves; Unity's parent setter keeps
				// the world position instead.
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Parent rotation and scale are ignored, unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation
		{
			// A parent's rotation is not added, unlike Unity.
			get { return localRotation; }
			set { localRotation = value; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>A direct child by name, or a path of names separated by '/'.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) { return null; }
			}
			return t;
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			// relativeTo is ignored in this stub.
			localRotation = Quaternion.Euler(eulers) * localRotation;
		}

		internal void CopyLocals(Transform other)
		{
			localPosition = other.localPosition;
			localScale = other.localScale;
			localRotation = other.localRotation;
			if (this is RectTransform rt && other is RectTransform ort) { rt.sizeDelta = ort.sizeDelta; }
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}
}
