// Stand-in for the Unity engine: the host's side, which Unity itself would be. It holds the scene, runs
// frames the way Unity does and keeps the records of what was played and drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public class Invocation
		{
			public MonoBehaviour behaviour;
			public string method;
			public float due;
			public float rate;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroys = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		public static List<(string clip, float volume, float pitch)> played = new List<(string, float, float)>();
		public static List<(string text, string texture, Rect rect)> drawn = new List<(string, string, Rect)>();
		// Called after a level is loaded, to build its objects.
		public static Action<string> LevelLoaded;
		private static Collider mouseOver;

		public static IList<GameObject> Objects
		{
			get { return objects.AsReadOnly(); }
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				Kill(go);
			}
			pendingDestroys.Clear();
			invokes.Clear();
			played.Clear();
			drawn.Clear();
			mouseOver = null;
			LevelLoaded = null;
			PlayerPrefs.DeleteAll();
			Social.boards.Clear();
			GUI.presses.Clear();
			GUI.groups.Clear();
			Input.keysDown.Clear();
			Input.buttonsDown.Clear();
			Input.mousePosition = Vector3.zero;
			Input.touches = new Touch[0];
			Time.time = 0.0f;
			Time.deltaTime = 0.02f;
			Time.timeScale = 1.0f;
			Application.isEditor = false;
			Application.platform = RuntimePlatform.WindowsPlayer;
			Application.loadedLevelName = "";
			Application.quitRequested = false;
			Application.openedURLs.Clear();
			Application.pendingLevel = null;
			Screen.width = 960;
			Screen.height = 640;
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components)
					{
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
						{
							list.Add((MonoBehaviour)c);
						}
					}
				}
			}
			return list;
		}

		private static void Run(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started)
				{
					GameObject.Call(b, method);
				}
			}
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; ++i)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.started)
				{
					b.started = true;
					GameObject.Call(b, "Start");
				}
			}
			// FixedUpdate runs once per frame here, whatever deltaTime is, whereas Unity runs it
			// as many times as fixedDeltaTime steps fit into the frame.
			Run("FixedUpdate");
			foreach (GameObject go in objects)
			{
				if (null != go.rigidbody && go.activeInHierarchy)
				{
					// Bodies move only by their velocity over one fixed step, with no gravity,
					// drag or collisions, whereas Unity's physics applies gravity by default and
					// resolves contacts.
					go.transform.position = go.transform.position + go.rigidbody.velocity * Time.fixedDeltaTime;
				}
			}
			MouseMessages();
			Run("Update");
			Run("LateUpdate");
			drawn.Clear();
			// OnGUI runs once per frame here, whereas Unity calls it once for each GUI event,
			// often several times a frame.
			Run("OnGUI");
			foreach (Invocation i in invokes.ToArray())
			{
				if (null == i.behaviour)
				{
					invokes.Remove(i);
				}
				else if (Time.time >= i.due)
				{
					i.due += i.rate;
					GameObject.Call(i.behaviour, i.method);
				}
			}
			foreach (Object o in pendingDestroys.ToArray())
			{
				Kill(o);
			}
			pendingDestroys.Clear();
			if (null != Application.pendingLevel)
			{
				LoadPendingLevel();
			}
			Input.keysDown.Clear();
			Input.buttonsDown.Clear();
		}

		private static void LoadPendingLevel()
		{
			foreach (GameObject go in objects.ToArray())
			{
				Kill(go);
			}
			invokes.Clear();
			Application.loadedLevelName = Application.pendingLevel;
			Application.pendingLevel = null;
			if (null != LevelLoaded)
			{
				LevelLoaded(Application.loadedLevelName);
			}
		}

		// OnMouseEnter, OnMouseExit and OnMouseDown to the collider under the mouse.
		private static void MouseMessages()
		{
			RaycastHit hit;
			Camera cam = Camera.main;
			Collider under = (null != cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue, ~0)) ? hit.collider : null;
			if (under != mouseOver)
			{
				if (null != mouseOver)
				{
					mouseOver.SendMessage("OnMouseExit", null, SendMessageOptions.DontRequireReceiver);
				}
				if (null != under)
				{
					under.SendMessage("OnMouseEnter", null, SendMessageOptions.DontRequireReceiver);
				}
				mouseOver = under;
			}
			if (null != under && Input.GetMouseButtonDown(0))
			{
				under.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
			}
		}

		private static void Kill(Object o)
		{
			if (o.destroyed)
			{
				return;
			}
			o.destroyed = true;
			if (o is GameObject)
			{
				GameObject go = (GameObject)o;
				foreach (Transform child in go.transform.children.ToArray())
				{
					Kill(child.gameObject);
				}
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
				go.transform.parent = null;
				objects.Remove(go);
			}
			else if (o is Component)
			{
				((Component)o).gameObject.components.Remove((Component)o);
			}
		}
	}
}
