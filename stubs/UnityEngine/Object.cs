// Stand-in for the Unity engine: objects, components and behaviours, run by Host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		private string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// Takes effect at the end of the frame, as in Unity.
		public static void Destroy(Object obj)
		{
			if (null != obj)
			{
				Host.pendingDestroys.Add(obj);
			}
		}

		// The copy is always active: prefabs are kept inactive in the scene so that they do not run.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied, and only its own components, each as a shallow
			// memberwise copy that shares reference fields with the source. Unity also accepts
			// other objects, clones the child hierarchy and copies serialized fields in depth.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					copy.Attach((Component)c.MemberwiseClone());
				}
			}
			return copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Host.objects)
			{
				if (go.activeInHierarchy)
				{
					Component c = go.GetComponent(type);
					if (null != c)
					{
						return c;
					}
				}
			}
			return null;
		}

		private static bool IsNull(Object o)
		{
			return null == (object)o || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return (IsNull(a) || IsNull(b)) ? IsNull(a) == IsNull(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object o)
		{
			return (o is Object) ? this == (Object)o : (null == o && IsNull(this));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (null == transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { activeSelf = value; }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
			{
				((MonoBehaviour)c).started = false;
				// Awake and Main run the moment a behaviour is attached, even on an inactive
				// object. Unity holds Awake back until the object is active.
				Call(c, "Awake");
				Call(c, "Main");
			}
		}

		internal static bool Call(Component c, string method, params object[] args)
		{
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (m.Name == method && m.GetParameters().Length == args.Length)
				{
					try
					{
						m.Invoke(c, args);
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return true;
				}
			}
			return false;
		}

		// Public fields get Unity's serialized defaults: empty arrays and strings, new plain serializable objects.
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				if (null != f.GetValue(c))
				{
					continue;
				}
				if (t.IsArray)
				{
					f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				}
				else if (typeof(string) == t)
				{
					f.SetValue(c, "");
				}
				else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t) && null != t.GetConstructor(Type.EmptyTypes))
				{
					f.SetValue(c, Activator.CreateInstance(t));
				}
			}
			Attach(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
			{
				for (Type t = c.GetType(); null != t; t = t.BaseType)
				{
					if (t.Name == type)
					{
						return c;
					}
				}
			}
			return null;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					received |= Call(c, methodName, value) || Call(c, methodName);
				}
			}
			if (!received && SendMessageOptions.RequireReceiver == options)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects)
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { behaviour = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
	}

	// Positions, rotations and scales are world-space values: a parent does not carry its children.
	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		private Vector3 eulerAngles;
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (null != (object)parentTransform)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (null != (object)value)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 localEulerAngles
		{
			// Gives back the last value set rather than one read from rotation, as Unity does, so
			// after Rotate or a direct rotation write it is out of date.
			get { return eulerAngles; }
			set
			{
				eulerAngles = value;
				rotation = Quaternion.Euler(value.x, value.y, value.z);
			}
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform Find(string name)
		{
			// Matches a direct child's exact name only. Unity also takes a slash-separated path.
			return children.Find(c => c.name == name);
		}

		public void Rotate(float x, float y, float z)
		{
			rotation = rotation * Quaternion.Euler(x, y, z);
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * Vector3.Scale(localScale, p);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
