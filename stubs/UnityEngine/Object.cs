// Stand-in for the engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform). Not the engine: only what the game's scripts, host/ and tests/ use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = !a, bGone = !b;
			if (aGone || bGone)
			{
				return aGone && bGone;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		internal Object ShallowCopy()
		{
			return (Object)MemberwiseClone();
		}

		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Engine.pendingDestroy.Add(obj);
			}
		}

		public static Object Instantiate(Object original)
		{
			Object copy = Engine.Clone(original);
			Engine.Awaken(Engine.GameObjectOf(copy));
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.Clone(original);
			GameObject go = Engine.GameObjectOf(copy);
			go.transform.position = position;
			go.transform.rotation = rotation;
			Engine.Awaken(go);
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelfValue = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (!was && activeInHierarchy)
			{
				Engine.Awaken(this);
			}
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			// The name is copied once, so renaming the GameObject later leaves its components'
			// names behind; in Unity a component's name always reads and writes its GameObject's
			// name.
			c.name = name;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			Engine.Awaken(this);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed)
				{
					return t;
				}
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (activeInHierarchy)
			{
				Engine.Send(new List<Component>(components), methodName, value);
			}
		}

		public void BroadcastMessage(string methodName, object value = null)
		{
			List<Component> receivers = new List<Component>();
			Collect(this, receivers);
			Engine.Send(receivers, methodName, value);
		}

		static void Collect(GameObject go, List<Component> into)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			into.AddRange(go.components);
			foreach (Transform child in go.transform)
			{
				Collect(child.gameObject, into);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}

		public void BroadcastMessage(string methodName, object value = null)
		{
			gameObject.BroadcastMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so setting it runs no code, whereas in Unity enabling or disabling a
		/// Behaviour calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingFor;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (Engine.Step(c))
			{
				Engine.coroutines.Add(c);
			}
			return c;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			// World position is the parent's position plus localPosition and ignores the parent's
			// rotation and scale, which Unity applies.
			get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
			set { localPosition = parentValue == null ? value : value - parentValue.position; }
		}

		public Quaternion rotation
		{
			// Returns localRotation alone, without the parents' rotations that Unity's world
			// rotation includes.
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				Vector3 world = position;
				if (parentValue != null)
				{
					parentValue.children.Remove(this);
				}
				parentValue = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = world;
			}
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}
	}
}
