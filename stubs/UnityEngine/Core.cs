// Stand-in for the Unity engine's object model (UnityEngine): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform in the Unity 4 form that src/ uses, run by PlayerLoop.
// The engine is the host and no registry serves it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original)
		{
			Transform t = Root(original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		// Copies the GameObject with its children and components; a field that points into the
		// original points into the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Root(original).Copy(null, map);
			copy.name = Root(original).name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map.Where(p => p.Key is Component).ToArray())
				((Component)pair.Value).CopyFields((Component)pair.Key, map);
			if (copy.activeInHierarchy)
				copy.Wake();
			return original is GameObject ? copy : map[original];
		}

		static GameObject Root(Object o) { return o as GameObject ?? ((Component)o).gameObject; }

		public static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null))
				PlayerLoop.toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj) { Root(obj).keep = true; }

		public static Object[] FindObjectsOfType(System.Type type)
		{
			var found = PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			var result = System.Array.CreateInstance(type, found.Length);
			System.Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep;
		/// <summary>
		/// Any tag is accepted here; Unity throws when a tag that is not defined in the project is
		/// set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, awoken = true };
			components.Add(transform);
			PlayerLoop.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy)
				Wake();
		}

		// Awake for every component not yet woken, here and in the active children.
		internal void Wake()
		{
			foreach (var c in components.ToArray())
				if (!c.awoken)
				{
					c.awoken = true;
					PlayerLoop.Send(c, "Awake");
				}
			foreach (var child in transform.children.ToArray())
				if (child.gameObject.active)
					child.gameObject.Wake();
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(System.Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(System.Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					AddComponent(r.type);
			var c = (Component)System.Activator.CreateInstance(type, true);
			c.gameObject = this;
			// Unset arrays and strings start empty, as a scene file holds them.
			foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.GetValue(c) == null && f.FieldType.IsArray)
					f.SetValue(c, System.Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.GetValue(c) == null && f.FieldType == typeof(string))
					f.SetValue(c, "");
			components.Add(c);
			if (activeInHierarchy)
				Wake();
			return c;
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { active = active, tag = tag };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.SetParentRaw(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach (var c in components.Where(c => !(c is Transform)))
			{
				var n = (Component)System.Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (var child in transform.children)
				child.gameObject.Copy(copy.transform, map);
			return copy;
		}

		/// <summary>
		/// Only a whole name matches here; Unity also reads a name containing '/' as a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return PlayerLoop.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		// What an animation event or a UI button does.
		public void SendMessage(string methodName)
		{
			foreach (var c in components.ToArray())
				PlayerLoop.Send(c, methodName);
		}

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		// Public fields are what a scene file holds, so they are what a copy keeps.
		internal void CopyFields(Component original, Dictionary<Object, Object> map)
		{
			// Only public fields are copied here, and reference values such as lists or non-Object
			// arrays are shared with the original; Unity also copies fields marked SerializeField
			// and gives the copy its own data.
			foreach (var f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object v = f.GetValue(original);
				var array = v as System.Array;
				if (array != null && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
				{
					array = (System.Array)array.Clone();
					for (int i = 0; i < array.Length; i++)
						array.SetValue(Mapped(array.GetValue(i), map), i);
					v = array;
				}
				f.SetValue(this, Mapped(v, map));
			}
		}

		static object Mapped(object v, Dictionary<Object, Object> map)
		{
			Object found;
			return v is Object && map.TryGetValue((Object)v, out found) ? found : v;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke()
		{
			foreach (var i in PlayerLoop.invokes.Where(i => i.owner == this))
				i.dead = true;
		}

		// Runs to the first yield at once, then on each frame.
		public void StartCoroutine(IEnumerator routine)
		{
			// Returns nothing, where Unity returns a Coroutine that can be yielded on or stopped.
			var r = new PlayerLoop.Routine { owner = this, steps = routine };
			if (r.Step())
				PlayerLoop.routines.Add(r);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			// The parent's rotation is ignored here, while Unity's world position includes it.
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null)
					localPosition = value;
				else
					localPosition = parentTransform.InverseTransformPoint(value);
			}
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 d = point - position, s = lossyScale;
			return new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return parentTransform; }
			// Only the world position is kept here; Unity's parent setter also keeps the world
			// rotation and scale.
			set
			{
				Vector3 world = position;
				SetParentRaw(value);
				position = world;
			}
		}

		internal void SetParentRaw(Transform value)
		{
			if (!ReferenceEquals(parentTransform, null))
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (!ReferenceEquals(value, null))
				value.children.Add(this);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : System.Attribute
	{
		public System.Type type;
		public RequireComponent(System.Type type) { this.type = type; }
	}

	public class HideInInspector : System.Attribute { }
}
