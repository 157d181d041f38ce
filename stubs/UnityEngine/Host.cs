// Stand-in for the Unity engine: the player loop. The host program registers a scene loader,
// loads a scene and calls Step once a frame; this runs the scripts' messages in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done, timed;
		internal double resumeAt;
		internal Coroutine waitFor;
		internal int frame;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Host
	{
		// Builds scene n; the objects it makes wake once it returns, as a loaded scene's do.
		public static Action<int> SceneLoader;
		// Every exception a script threw; Unity logs them and goes on with the frame.
		public static readonly List<Exception> Errors = new List<Exception>();
		public static int Frame { get; private set; }
		public static bool QuitRequested { get; internal set; }
		public static readonly string[] LayerNames = new string[32];

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject> pending = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
		static int building;
		static int sceneToLoad = -1;
		static double fixedTime;

		// Ends every object and clears the clock, input and settings: a fresh start.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				MarkDestroyed(go);
			objects.Clear();
			pending.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			Errors.Clear();
			building = 0;
			sceneToLoad = -1;
			fixedTime = 0;
			Frame = 0;
			QuitRequested = false;
			Time.Reset();
			Input.EndFrame();
			Input.mousePosition = Vector3.zero;
			Physics.Reset();
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			Application.loadedLevel = 0;
			Application.OpenedURLs.Clear();
			Random.InitState(0);
			Array.Clear(LayerNames, 0, 32);
			LayerNames[0] = "Default";
			LayerNames[5] = "UI";
		}

		public static void LoadScene(int level)
		{
			Application.LoadLevel(level);
			LoadPendingScene();
		}

		// Keeps an object out of the scene as an asset: it never wakes and is found by no search.
		public static GameObject MakePrefab(GameObject go)
		{
			go.prefab = true;
			pending.Remove(go);
			foreach (Transform child in go.transform.children)
				MakePrefab(child.gameObject);
			return go;
		}

		// One frame of dt unscaled seconds.
		public static void Step(float dt)
		{
			Frame++;
			Time.Advance(dt);
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.awoken && !b.started && b.enabled && Alive(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			// Unity limits the time one frame can feed to this loop by Time.maximumDeltaTime; this
			// stub has no cap, so a long dt runs every fixed step it covers.
			fixedTime += dt * Time.timeScale;
			while (fixedTime >= Time.fixedDeltaTime - 1e-6)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Behaviours())
				{
					if (b.started && b.enabled && Alive(b))
						Call(b, "FixedUpdate");
				}
				Physics.Step();
			}
			Time.deltaTime = dt * Time.timeScale;
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started && b.enabled && Alive(b))
					Call(b, "Update");
			}
			// No LateUpdate is sent in this stub, unlike Unity, which calls it on each enabled
			// script after the Updates and this frame's resumed coroutines.
			RunCoroutines();
			RunInvokes();
			EndFrame();
		}

		// Steps frames of dt seconds until the given unscaled time has passed or the game quits.
		public static void Run(float seconds, float dt = 0.02f)
		{
			for (float t = 0; t < seconds && !QuitRequested; t += dt)
				Step(dt);
		}

		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && !go.prefab && go.activeInHierarchy)
					yield return go;
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || go.prefab)
					continue;
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour b)
						list.Add(b);
				}
			}
			return list;
		}

		static bool Alive(MonoBehaviour b)
		{
			return !b.destroyed && b.gameObject.activeInHierarchy;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			if (building > 0)
				pending.Add(go);
		}

		internal static void ComponentAdded(Component c)
		{
			GameObject go = c.gameObject;
			if (go.prefab || building > 0)
				return;
			if (c is MonoBehaviour b && go.activeInHierarchy)
				Wake(new List<MonoBehaviour> { b });
		}

		static void Wake(List<MonoBehaviour> list)
		{
			foreach (MonoBehaviour b in list)
			{
				if (!b.awoken && Alive(b))
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			}
			foreach (MonoBehaviour b in list)
			{
				if (b.awoken && !b.enableCalled && b.enabled && Alive(b))
				{
					b.enableCalled = true;
					Call(b, "OnEnable");
				}
			}
		}

		static void Disable(MonoBehaviour b)
		{
			if (!b.enableCalled)
				return;
			b.enableCalled = false;
			Call(b, "OnDisable");
		}

		static void BeginBuild()
		{
			building++;
		}

		// Wakes what was built: every Awake, then every OnEnable.
		static void EndBuild()
		{
			if (--building > 0)
				return;
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in pending)
			{
				if (go.prefab || go.destroyed)
					continue;
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour b)
						list.Add(b);
				}
			}
			pending.Clear();
			Wake(list);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (go.prefab || building > 0)
				return;
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			CollectActive(go, list, true);
			if (nowActive)
			{
				Wake(list);
				return;
			}
			// Deactivating stops the object's coroutines, as in Unity.
			foreach (MonoBehaviour b in list)
			{
				Disable(b);
				foreach (Coroutine c in coroutines)
				{
					if (c.owner == (object)b)
						c.done = true;
				}
			}
		}

		static void CollectActive(GameObject go, List<MonoBehaviour> list, bool top)
		{
			if (!top && !go.activeSelf)
				return;
			foreach (Component c in go.components)
			{
				if (c is MonoBehaviour b)
					list.Add(b);
			}
			foreach (Transform child in go.transform.children.ToArray())
				CollectActive(child.gameObject, list, false);
		}

		internal static void EnabledChanged(MonoBehaviour b)
		{
			if (b.gameObject == null || b.gameObject.prefab || !b.awoken || !b.gameObject.activeInHierarchy)
				return;
			if (b.enabled)
				Wake(new List<MonoBehaviour> { b });
			else
				Disable(b);
		}

		// Calls a message such as "Update" if the script declares it, at any access level.
		internal static void Call(MonoBehaviour b, string message, object arg = null)
		{
			MethodInfo m = Find(b.GetType(), message, arg == null ? null : typeof(Collider));
			if (m == null)
				return;
			try
			{
				m.Invoke(b, arg == null ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, b.GetType().Name + "." + message);
			}
		}

		internal static void Report(Exception e, string where)
		{
			Errors.Add(e);
			Console.Error.WriteLine("Exception in " + where + ": " + e);
		}

		static MethodInfo Find(Type type, string name, Type arg)
		{
			if (methods.TryGetValue((type, name, arg), out MethodInfo found))
				return found;
			Type[] args = arg == null ? Type.EmptyTypes : new[] { arg };
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
			methods[(type, name, arg)] = found;
			return found;
		}

		// Sends a trigger message to every script on the object.
		internal static void Send(GameObject go, string message, Collider other)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour b && b.awoken && !b.destroyed)
					Call(b, message, other);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = owner };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.frame = Frame;
			c.waitFor = null;
			c.timed = false;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Report(e, c.owner.GetType().Name + " coroutine");
				return;
			}
			object current = c.routine.Current;
			if (current is WaitForSeconds w)
			{
				c.timed = true;
				c.resumeAt = Time.time + w.seconds;
			}
			else if (current is Coroutine inner)
				c.waitFor = inner;
			else if (current is IEnumerator nested)
				c.waitFor = StartCoroutine(c.owner, nested);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.owner.destroyed)
				{
					c.done = true;
					coroutines.Remove(c);
					continue;
				}
				bool ready = c.waitFor != null ? c.waitFor.done : c.frame < Frame && (!c.timed || Time.time >= c.resumeAt);
				if (ready)
					Advance(c);
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time)
		{
			invokes.Add((owner, method, Time.time + time));
		}

		internal static void CancelInvoke(MonoBehaviour owner)
		{
			invokes.RemoveAll(i => i.owner == (object)owner);
		}

		static void RunInvokes()
		{
			foreach (var i in invokes.ToArray())
			{
				if (i.due > Time.time || !invokes.Remove(i))
					continue;
				if (Alive(i.owner))
					Call(i.owner, i.method);
			}
		}

		internal static void QueueDestroy(Object target, float delay)
		{
			destroys.Add((target, Time.time + delay));
		}

		static void EndFrame()
		{
			Input.EndFrame();
			DestroyQueued();
			LoadPendingScene();
		}

		static void DestroyQueued()
		{
			while (true)
			{
				var due = destroys.FindAll(d => d.due <= Time.time);
				if (due.Count == 0)
					return;
				destroys.RemoveAll(d => d.due <= Time.time);
				foreach (var d in due)
					DestroyNow(d.target);
			}
		}

		static void DestroyNow(Object target)
		{
			if (target.destroyed)
				return;
			// No OnDestroy message is sent here, unlike Unity, which calls OnDestroy on each
			// script of a destroyed object that has awoken.
			if (target is GameObject go)
			{
				if (go.activeInHierarchy)
					ActiveChanged(go, false);
				go.transform.Detach();
				MarkDestroyed(go);
			}
			else if (target is Component c)
			{
				if (c is MonoBehaviour b)
					Disable(b);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else
				target.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children)
				MarkDestroyed(child.gameObject);
			objects.Remove(go);
		}

		static void LoadPendingScene()
		{
			if (sceneToLoad < 0)
				return;
			int level = sceneToLoad;
			sceneToLoad = -1;
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null && !go.persistent)
					DestroyNow(go);
			}
			Application.loadedLevel = level;
			BeginBuild();
			try
			{
				SceneLoader(level);
			}
			finally
			{
				EndBuild();
			}
			DestroyQueued();
		}

		internal static void RequestScene(int level)
		{
			sceneToLoad = level;
		}

		// Instantiate: copies the hierarchy with its serialised fields; references into the
		// original point into the copy, lists and arrays are copied, and the copy then wakes.
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			BeginBuild();
			try
			{
				Dictionary<object, object> map = new Dictionary<object, object>();
				GameObject copy = CopyTree(original, map);
				copy.name = original.name + "(Clone)";
				copy.transform.localPosition = position;
				copy.transform.localRotation = rotation;
				foreach (KeyValuePair<object, object> pair in map)
				{
					if (pair.Key is Component from && !(from is Transform))
						CopyFields(from, (Component)pair.Value, map);
				}
				return copy;
			}
			finally
			{
				EndBuild();
			}
		}

		static GameObject CopyTree(GameObject from, Dictionary<object, object> map)
		{
			GameObject to = from.transform is RectTransform ? new GameObject(from.name, typeof(RectTransform)) : new GameObject(from.name);
			to.tag = from.tag;
			to.layer = from.layer;
			to.SetActive(from.activeSelf);
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			map[from] = to;
			map[from.transform] = to.transform;
			foreach (Component c in from.components)
			{
				if (c is Transform)
					continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.gameObject = to;
				to.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in from.transform.children)
			{
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.parent = to.transform;
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.localRotation = child.localRotation;
			}
			return to;
		}

		// The engine's own components copy all their state; scripts copy what Unity serialises.
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Host).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || !(engine || f.IsPublic || f.IsDefined(typeof(SerializeField))))
						continue;
					if (f.IsInitOnly)
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null)
				return null;
			if (map.TryGetValue(value, out object mapped))
				return mapped;
			if (value is Material m)
				return new Material(m);
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			// Dictionaries are copied entry by entry here; Unity does not serialise them, so its
			// clone keeps whatever the field initialiser gives.
			if (value is IDictionary dict)
			{
				IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
				foreach (DictionaryEntry e in dict)
					copy[e.Key] = e.Value;
				return copy;
			}
			// Any other reference, such as an instance of a plain class, is shared by original and
			// copy here; Unity deep-copies a [Serializable] class's fields and leaves other
			// classes at the copy's own initial value.
			return value;
		}
	}
}
