// Stand-in for the Unity engine (not the engine itself): the player loop, messages, coroutines, Time, Instantiate's copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool finished;
		internal int lastFrame;
		object waitFor;
		double resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal bool Ready()
		{
			switch (waitFor)
			{
				case WaitForSeconds _: return Time.timeD + 1e-6 >= resumeAt;
				case WWW www: return www.isDone;
				case Coroutine other: return other.finished;
				default: return true;
			}
		}

		// Runs until the next yield; a yielded IEnumerator runs nested, at once.
		internal void Step()
		{
			lastFrame = Time.frameCount;
			while (!finished)
			{
				var top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); finished = true; break; }
				if (finished) break;
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) finished = true;
					continue;
				}
				var y = top.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				waitFor = y;
				if (y is WaitForSeconds w) resumeAt = Time.timeD + w.seconds;
				return;
			}
			owner.coroutines.Remove(this);
		}
	}

	public static class Time
	{
		internal static double timeD;
		internal const float frameSeconds = 1f / 30f;
		static readonly Stopwatch clock = Stopwatch.StartNew();
		public static float time => (float)timeD;
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
		public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
	}

	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static bool quitSent;

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		// One whole frame at a fixed 1/30 s of game time.
		public static void Frame()
		{
			Time.frameCount++;
			Time.deltaTime = Time.frameSeconds * Time.timeScale;
			Time.timeD += Time.deltaTime;
			Input.BeginFrame();

			foreach (var mb in Behaviours(false))
				if (mb.enabled && !mb.started && Alive(mb)) { mb.started = true; Send(mb, "Start", null); }
			foreach (var mb in Behaviours(false))
				if (mb.enabled && mb.started && Alive(mb)) Send(mb, "Update", null);

			foreach (var go in objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.components.ToArray())
				{
					if (c is Animation a && a.enabled) a.Advance(Time.deltaTime);
					else if (c is AudioSource s) s.Advance(Time.frameSeconds);
				}
			}

			foreach (var mb in Behaviours(true))
				foreach (var c in mb.coroutines.ToArray())
				{
					if (!Alive(mb)) break;
					if (!c.finished && c.lastFrame != Time.frameCount && c.Ready()) c.Step();
				}

			// Physics steps once a frame here, after Update and coroutines. Unity steps it in
			// fixed-timestep updates that run before Update.
			Physics.Step();

			// OnGUI is called once a frame here. Unity calls it at least twice a frame, for layout
			// and repaint, and again for each input event.
			foreach (var mb in Behaviours(false))
				if (mb.enabled && mb.started && Alive(mb)) Send(mb, "OnGUI", null);

			EndOfFrame();
			Input.EndFrame();
		}

		static bool Alive(MonoBehaviour mb) => !mb.destroyed && mb.go != null && mb.go.activeInHierarchy;

		static List<MonoBehaviour> Behaviours(bool withDisabled)
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.components)
					if (c is MonoBehaviour mb && (withDisabled || mb.enabled)) list.Add(mb);
			}
			return list;
		}

		static void EndOfFrame()
		{
			var queue = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (var o in queue) DestroyNow(o);

			if (Application.isQuitting && !quitSent)
			{
				quitSent = true;
				foreach (var mb in Behaviours(true)) Send(mb, "OnApplicationQuit", null);
			}

			if (Application.pendingLevel is int level)
			{
				Application.pendingLevel = null;
				foreach (var go in objects.ToArray())
					if (go.transform.parentT == null && !go.dontDestroyOnLoad && !go.destroyed) DestroyNow(go);
				destroyQueue.Clear();
				if (Application.levels.TryGetValue(level, out var build))
				{
					try { build(); }
					catch (Exception e) { Debug.LogException(e); }
				}
				else Debug.LogError("Level " + level + " couldn't be loaded because it has not been registered");
			}
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake", null); }
			if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Send(mb, "OnEnable", null);
		}

		internal static void Activated(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				if (!go.activeInHierarchy) return;
				if (c is MonoBehaviour mb && !mb.destroyed) Wake(mb);
			}
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					if (mb.enabled && mb.awoken) Send(mb, "OnDisable", null);
					mb.StopAllCoroutines();
				}
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var ch in go.transform.children.ToArray()) DestroyNow(ch.gameObject);
				bool active = go.activeInHierarchy;
				foreach (var c in go.components.ToArray()) DestroyComponent(c, active);
				go.destroyed = true;
				go.transform.parentT?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
			else if (obj is Component comp)
			{
				bool active = comp.go != null && comp.go.activeInHierarchy;
				DestroyComponent(comp, active);
				comp.go?.components.Remove(comp);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c, bool active)
		{
			if (c is MonoBehaviour mb)
			{
				if (active && mb.enabled && mb.awoken) Send(mb, "OnDisable", null);
				if (mb.awoken) Send(mb, "OnDestroy", null);
				mb.StopAllCoroutines();
			}
			else if (c is AudioSource s) s.Stop();
			c.destroyed = true;
		}

		/// <summary>
		/// A message that no component handles is passed over silently here. Unity's
		/// GameObject.SendMessage by default logs an error that it has no receiver.
		/// </summary>
		internal static void SendMessage(GameObject go, string method, object arg)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Send(mb, method, arg);
		}

		sealed class Msg { public MethodInfo method; public int args; }
		static readonly Dictionary<(Type, string), Msg> messages = new Dictionary<(Type, string), Msg>();

		static Msg Find(Type type, string name)
		{
			if (messages.TryGetValue((type, name), out var msg)) return msg;
			for (var t = type; t != null && t != typeof(MonoBehaviour) && msg == null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n > 1) continue;
					msg = new Msg { method = m, args = n };
					break;
				}
			messages[(type, name)] = msg;
			return msg;
		}

		// Calls a message by name (private too); an exception is printed and the frame goes on.
		internal static bool Send(MonoBehaviour mb, string name, object arg)
		{
			var msg = Find(mb.GetType(), name);
			if (msg == null) return false;
			try
			{
				var r = msg.method.Invoke(mb, msg.args == 0 ? null : new[] { arg });
				if (r is IEnumerator routine) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
			return true;
		}
	}

	// Instantiate: a deep copy of the hierarchy whose inner references point at the copies.
	static class Cloner
	{
		internal static Object Instantiate(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			var srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				var copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			var root = CloneTree(srcGo, map, pairs);
			root.name = srcGo.name + "(Clone)";
			foreach (var (src, dst) in pairs) { CopyFields(src, dst, map); dst.AfterClone(); }
			root.transform.localPosition = place ? position : srcGo.transform.position;
			root.transform.localRotation = place ? rotation : srcGo.transform.rotation;
			if (root.activeInHierarchy)
				foreach (var (go, _) in GameObject.Snapshot(root))
					if (go.activeInHierarchy) PlayerLoop.Activated(go);
			return original is Component ? map[original] : root;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var dst = new GameObject(src.name);
			dst.activeField = src.activeField;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.CopyLocal(src.transform);
			foreach (var c in src.components)
			{
				if (c is Transform) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				dst.Attach(copy);
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (var ch in src.transform.children)
			{
				var cc = CloneTree(ch.gameObject, map, pairs);
				cc.transform.parentT = dst.transform;
				dst.transform.children.Add(cc.transform);
			}
			return dst;
		}

		static readonly Assembly engine = typeof(Object).Assembly;

		// Public and private instance fields, shallow, with references into the copied hierarchy remapped.
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			// Every instance field down to Object is copied, private ones included, skipping only
			// NonSerialized fields declared in the engine assembly. Unity's Instantiate copies
			// only serialized fields, which leaves out private fields without SerializeField.
			for (var t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
#pragma warning disable SYSLIB0050
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 && t.Assembly == engine) continue;
#pragma warning restore SYSLIB0050
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
			{
				var copy = (Array)arr.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)
				&& typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
			{
				var copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in list) copy.Add(Remap(e, map));
				return copy;
			}
			return v;
		}
	}
}
