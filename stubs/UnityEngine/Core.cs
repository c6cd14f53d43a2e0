// Stand-in for the Unity engine (not the engine itself): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}

	public class Object
	{
		static int nextId = 1;
		[NonSerialized] internal int id = nextId++;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string ownName = "";

		public virtual string name { get => ownName; set => ownName = value; }

		// Unity's null: a destroyed Object compares equal to null and converts to false.
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object ob ? this == ob : o == null && destroyed;
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static Object Instantiate(Object original) => Cloner.Instantiate(original, false, default, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Instantiate(original, true, position, rotation);

		public static void Destroy(Object obj) { if (obj) PlayerLoop.destroyQueue.Add(obj); }
		public static void DestroyImmediate(Object obj) => PlayerLoop.DestroyNow(obj);

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			// Given a child, this marks the root of its whole hierarchy; Unity instead keeps only
			// root objects and logs a warning when given an object that has a parent.
			if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		// Objects on active GameObjects only, in creation order.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var list = new List<T>();
			foreach (var go in PlayerLoop.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (go is T g) list.Add(g);
				foreach (var c in go.components) if (c is T t) list.Add(t);
			}
			return list.ToArray();
		}

		internal Object ShallowCopy() { var o = (Object)MemberwiseClone(); o.id = nextId++; return o; }
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool activeField = true;
		[NonSerialized] internal bool dontDestroyOnLoad;
		[NonSerialized] Transform transformField;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transformField = new Transform();
			Attach(transformField);
			PlayerLoop.objects.Add(this);
			foreach (var t in components) AddComponent(t);
		}

		public Transform transform => transformField;
		public GameObject gameObject => this;
		public bool activeSelf => activeField;
		public bool activeInHierarchy
		{
			get
			{
				for (var t = transformField; t != null; t = t.parentT)
					if (!t.gameObject.activeField || t.gameObject.destroyed) return false;
				return true;
			}
		}

		internal void Attach(Component c) { c.go = this; components.Add(c); }

		public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default; }
		public Component GetComponent(Type type) { foreach (var c in components) if (type.IsInstanceOfType(c)) return c; return null; }
		public Component GetComponent(string type) { foreach (var c in components) if (c.GetType().Name == type || c.GetType().FullName == type) return c; return null; }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var req in new[] { r.m_Type0, r.m_Type1 })
					if (req != null && GetComponent(req) == null) AddComponent(req);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			// As in Unity, a component added to an active object wakes at once.
			if (c is MonoBehaviour mb && activeInHierarchy) PlayerLoop.Wake(mb);
			return c;
		}

		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public GUIText guiText => GetComponent<GUIText>();
		public Collider collider => GetComponent<Collider>();

		public void SetActive(bool value)
		{
			if (activeField == value) return;
			var before = Snapshot(this);
			activeField = value;
			ApplyTransitions(before);
		}

		public void SetActiveRecursively(bool state)
		{
			var before = Snapshot(this);
			foreach (var (go, _) in before) go.activeField = state;
			ApplyTransitions(before);
		}

		internal static List<(GameObject go, bool was)> Snapshot(GameObject root)
		{
			var list = new List<(GameObject, bool)>();
			void Walk(Transform t) { list.Add((t.gameObject, t.gameObject.activeInHierarchy)); foreach (var ch in t.children) Walk(ch); }
			Walk(root.transform);
			return list;
		}

		internal static void ApplyTransitions(List<(GameObject go, bool was)> before)
		{
			foreach (var (go, was) in before)
			{
				if (go.destroyed) continue;
				bool now = go.activeInHierarchy;
				if (now && !was) PlayerLoop.Activated(go);
				else if (!now && was) PlayerLoop.Deactivated(go);
			}
		}

		public void SendMessage(string methodName) => PlayerLoop.SendMessage(this, methodName, null);
		public void SendMessage(string methodName, object value) => PlayerLoop.SendMessage(this, methodName, value);

		// Unity's Find: the first active object of that name ("a/b" walks down from a root named a).
		public static GameObject Find(string name)
		{
			if (name.Contains('/'))
			{
				var parts = name.TrimStart('/').Split('/', 2);
				foreach (var go in PlayerLoop.objects)
					if (go.transform.parentT == null && go.name == parts[0] && go.activeInHierarchy)
					{
						var t = go.transform.Find(parts[1]);
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (var go in PlayerLoop.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }

		public T GetComponent<T>() => go != null ? go.GetComponent<T>() : default;
		public Component GetComponent(Type type) => go?.GetComponent(type);
		public Component GetComponent(string type) => go?.GetComponent(type);
		public void SendMessage(string methodName) => go?.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go?.SendMessage(methodName, value);

		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public GUIText guiText => GetComponent<GUIText>();
		public Collider collider => GetComponent<Collider>();

		// Lets engine components fix their state after Instantiate copied their fields.
		internal virtual void AfterClone() { }
	}

	public class Behaviour : Component
	{
		bool enabledField = true;
		public bool enabled
		{
			get => enabledField;
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (this is MonoBehaviour mb && mb.awoken && go != null && go.activeInHierarchy)
					PlayerLoop.Send(mb, value ? "OnEnable" : "OnDisable", null);
			}
		}
		public bool isActiveAndEnabled => enabledField && go != null && go.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		[NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (go == null || !go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine);
			coroutines.Add(c);
			c.Step();
			if (c.finished) coroutines.Remove(c);
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (var c in coroutines) c.finished = true;
			coroutines.Clear();
		}
	}

	public sealed class Transform : Component
	{
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		[NonSerialized] Vector3 lp;
		[NonSerialized] Quaternion lr = Quaternion.identity;
		[NonSerialized] Vector3 ls = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }

		public Vector3 position
		{
			get => parentT == null ? lp : parentT.TransformPoint(lp);
			set => lp = parentT == null ? value : parentT.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentT == null ? lr : parentT.rotation * lr;
			set => lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		/// <summary>
		/// Multiplies the scales up the parent chain axis by axis and ignores rotation, whereas
		/// Unity derives lossyScale from the world matrix. Example: parent scale (2, 1, 1) and a
		/// child turned 90 degrees about z with scale one give (2, 1, 1) here, while Unity reports
		/// about (1, 2, 1).
		/// </summary>
		public Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 p)
		{
			var v = lp + lr * Vector3.Scale(ls, p);
			return parentT == null ? v : parentT.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var v = Quaternion.Inverse(lr) * ((parentT == null ? p : parentT.InverseTransformPoint(p)) - lp);
			return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
		}
		static float Div(float a, float b) => Math.Abs(b) < 1e-12f ? 0 : a / b;

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get => parentT;
			set
			{
				if (ReferenceEquals(value, parentT)) return;
				for (var t = value; t != null; t = t.parentT) if (ReferenceEquals(t, this)) return;
				var before = GameObject.Snapshot(gameObject);
				Vector3 wp = position, wsc = lossyScale;
				Quaternion wr = rotation;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = wp;
				rotation = wr;
				if (value != null) { var ps = value.lossyScale; ls = new Vector3(Div(wsc.x, ps.x), Div(wsc.y, ps.y), Div(wsc.z, ps.z)); }
				else ls = wsc;
				GameObject.ApplyTransitions(before);
			}
		}
		public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }

		public Transform Find(string name)
		{
			var t = this;
			foreach (var part in name.Split('/'))
			{
				Transform found = null;
				foreach (var ch in t.children) if (ch.gameObject.name == part) { found = ch; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}

		public void Translate(Vector3 translation) => Translate(translation, Space.Self);
		public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.World ? translation : rotation * translation;

		public void Rotate(Vector3 eulerAngles) => Rotate(eulerAngles, Space.Self);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
		public void Rotate(float x, float y, float z, Space relativeTo) => Rotate(new Vector3(x, y, z), relativeTo);
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			var q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) lr = (lr * q).Normalized();
			else rotation = (q * rotation).Normalized();
		}

		// Turns about a world axis through point by angle degrees (position and rotation).
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = (q * rotation).Normalized();
		}

		// The old form: turns about a world axis through the object's own position, by radians.
		public void RotateAround(Vector3 axis, float angle) => rotation = (Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation).Normalized();

		internal void CopyLocal(Transform src) { lp = src.lp; lr = src.lr; ls = src.ls; }
	}

	public enum Space { World = 0, Self = 1 }
}
