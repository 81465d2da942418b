// The engine stand-in's own state and frame loop, for the host (stubs/Player): the scene's objects,
// messages found by name, coroutines, end-of-frame destroys and level loads, 2D physics contacts
// and mouse messages. Not Unity API; the scripts never call it directly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal const float FrameTime = 1f / 60f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> toAwake = new List<Component>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<KeyValuePair<Collider2D, Collider2D>> contacts = new List<KeyValuePair<Collider2D, Collider2D>>();
		static GameObject mouseOver;
		static bool building;
		static string pendingLevel;
		static Func<string, Action> scenes;

		internal static Action<string> output = Console.WriteLine;
		internal static readonly List<string> guiBoxes = new List<string>();
		internal static int frame;
		internal static double realTime;
		internal static bool quitting, quit;

		// A new game: nothing from an earlier one stays. The scene named first is built at once.
		internal static void Start(string dataPath, Func<string, Action> sceneBuilders, string firstScene, Action<string> log)
		{
			foreach (GameObject go in objects.ToList()) DestroyTree(go);
			objects.Clear(); toAwake.Clear(); destroyQueue.Clear(); coroutines.Clear(); contacts.Clear(); guiBoxes.Clear();
			mouseOver = null; pendingLevel = null; quitting = quit = false; frame = 0; realTime = 0;
			scenes = sceneBuilders;
			output = log;
			Time.Reset();
			Input.Clear();
			Microphone.recording = false;
			// A fixed seed gives every run the same random numbers, unlike Unity, whose seed
			// differs between runs.
			Random.source = new System.Random(1);
			Application.persistentDataPath = dataPath;
			PlayerPrefs.Load(dataPath);
			Load(firstScene);
		}

		internal static void Log(string line) { output(line); }

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed); }

		internal static void Awaken(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			if (building) toAwake.Add(c);
			else Send((MonoBehaviour)c, "Awake");
		}

		internal static void ScheduleDestroy(Object obj, float at) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, at)); }

		internal static void RequestLevel(string name) { pendingLevel = name; }

		internal static void Quit() { quitting = true; }

		// ---- messages ----

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name);
			return methods[key] = m;
		}

		internal static void Send(MonoBehaviour mb, string message, object arg = null)
		{
			MethodInfo m = Method(mb.GetType(), message);
			if (m == null) return;
			try
			{
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		internal static void SendToObject(GameObject go, string message, object arg)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) Send(mb, message, arg);
		}

		static void LogException(Exception e)
		{
			string where = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
			Log(e.GetType().Name + ": " + e.Message + "\n  " + where);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static void SendAll(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.enabled && !mb.gameObject.destroyed) Send(mb, message);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e) { co.done = true; LogException(e); return; }
			object y = co.routine.Current;
			co.resumeFrame = frame + 1;
			// Any yielded value except WaitForSeconds resumes on the next frame, a nested
			// Coroutine included, where Unity waits for that coroutine to finish.
			co.resumeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : float.MinValue;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done) continue;
				if (co.owner.destroyed || co.owner.gameObject.destroyed) { co.done = true; continue; }
				if (frame < co.resumeFrame || Time.time < co.resumeAt - 1e-4f) continue;
				Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- the frame ----

		internal static void Step()
		{
			frame++;
			realTime += FrameTime;
			Time.Advance(FrameTime);

			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && mb.enabled && !DestroyDue(mb.gameObject))
				{
					mb.started = true;
					Send(mb, "Start");
				}

			// There is one FixedUpdate and one physics step per frame, with that frame's
			// deltaTime, where Unity runs FixedUpdate on its own fixed timestep, zero or more
			// times a frame.
			if (Time.timeScale > 0)
			{
				SendAll("FixedUpdate");
				PhysicsStep(Time.deltaTime);
			}
			MouseMessages();
			SendAll("Update");
			RunCoroutines();
			guiBoxes.Clear();
			SendAll("OnGUI");

			ProcessDestroys();
			if (pendingLevel != null) Load(pendingLevel);
			if (quitting && !quit)
			{
				quit = true;
				foreach (MonoBehaviour mb in Behaviours()) Send(mb, "OnApplicationQuit");
				PlayerPrefs.Save();
			}
		}

		static bool DestroyDue(GameObject go)
		{
			return destroyQueue.Any(d => d.Value <= Time.time && (d.Key == go));
		}

		static void ProcessDestroys()
		{
			var due = destroyQueue.Where(d => d.Value <= Time.time + 1e-4f).ToList();
			destroyQueue.RemoveAll(due.Contains);
			foreach (var d in due)
			{
				if (d.Key is GameObject) DestroyTree((GameObject)d.Key);
				else if (d.Key is Component && !d.Key.destroyed)
				{
					d.Key.destroyed = true;
					((Component)d.Key).gameObject.components.Remove((Component)d.Key);
				}
			}
		}

		static void DestroyTree(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToList()) DestroyTree(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			Transform parent = go.transform.parent;
			if (parent != null && !parent.destroyed) parent.children.Remove(go.transform);
		}

		static void Load(string name)
		{
			pendingLevel = null;
			Action build = scenes(name);
			if (build == null)
			{
				Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToList())
				if (go.transform.parent == null && !go.keep) DestroyTree(go);
			destroyQueue.RemoveAll(d => d.Key.destroyed);
			contacts.Clear();
			mouseOver = null;

			building = true;
			try { build(); }
			finally { building = false; }
			Application.loadedLevelName = name;
			Time.sinceLoad = 0;
			Log("[scene] " + name);
			var waking = toAwake.ToList();
			toAwake.Clear();
			foreach (Component c in waking)
				if (!c.gameObject.destroyed) Send((MonoBehaviour)c, "Awake");
			ProcessDestroys();
		}

		// ---- physics: contacts compared with the last step ----

		internal static void PhysicsStep(float dt)
		{
			foreach (GameObject go in Live().ToList())
			{
				Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
				// Bodies move by velocity alone, with no gravity and no collision response, so
				// solid colliders pass through each other, unlike in Unity's 2D physics.
				if (rb != null) go.transform.position = go.transform.position + (Vector3)(rb.velocity * dt);
			}

			var colliders = Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			var now = new List<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					// Pairs count whether or not either object has a Rigidbody2D, where Unity
					// sends contact messages only when at least one does.
					if (a.gameObject != b.gameObject && Collider2D.Overlap(a, b)) now.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
				}

			var before = contacts;
			contacts = now;
			foreach (var p in now.Where(p => !before.Any(q => Same(p, q))))
			{
				if (p.Key.isTrigger || p.Value.isTrigger)
				{
					SendToObject(p.Key.gameObject, "OnTriggerEnter2D", p.Value);
					SendToObject(p.Value.gameObject, "OnTriggerEnter2D", p.Key);
				}
				else
				{
					SendToObject(p.Key.gameObject, "OnCollisionEnter2D", new Collision2D(p.Value.gameObject));
					SendToObject(p.Value.gameObject, "OnCollisionEnter2D", new Collision2D(p.Key.gameObject));
				}
			}
			foreach (var p in before.Where(p => !now.Any(q => Same(p, q))))
			{
				// Only collision exits are sent here; OnTriggerExit2D and the Stay messages never
				// are, unlike in Unity.
				if (p.Key.isTrigger || p.Value.isTrigger || !p.Key.gameObject || !p.Value.gameObject) continue;
				SendToObject(p.Key.gameObject, "OnCollisionExit2D", new Collision2D(p.Value.gameObject));
				SendToObject(p.Value.gameObject, "OnCollisionExit2D", new Collision2D(p.Key.gameObject));
			}
		}

		static bool Same(KeyValuePair<Collider2D, Collider2D> p, KeyValuePair<Collider2D, Collider2D> q)
		{
			return ReferenceEquals(p.Key, q.Key) && ReferenceEquals(p.Value, q.Value)
				|| ReferenceEquals(p.Key, q.Value) && ReferenceEquals(p.Value, q.Key);
		}

		// The enabled collider of a live object under a world point, nearest the viewer.
		internal static Collider2D ColliderAt(Vector3 origin)
		{
			return Live().SelectMany(g => g.components.OfType<Collider2D>())
				.Where(c => c.enabled && c.transform.position.z >= origin.z && c.Contains(origin.x, origin.y))
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
		}

		/// <summary>
		/// Only OnMouseOver and OnMouseExit are sent; Unity also sends OnMouseEnter, OnMouseDown,
		/// OnMouseUp and OnMouseDrag.
		/// </summary>
		static void MouseMessages()
		{
			GameObject over = null;
			Camera cam = Camera.main;
			if (Input.mousePresent && cam != null)
			{
				Collider2D c = ColliderAt(cam.ScreenPointToRay(Input.mousePosition).origin);
				if (c != null) over = c.gameObject;
			}
			if (mouseOver && mouseOver != over) SendToObject(mouseOver, "OnMouseExit", null);
			mouseOver = over;
			if (over) SendToObject(over, "OnMouseOver", null);
		}
	}
}
