// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, Space): objects in a scene, their components, the hierarchy and
// Instantiate/Destroy. Only the members that the game and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// Copies the tree member by member; references inside the copied tree point to the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component) original).gameObject : (GameObject) original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.CloneTree(map, null);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Value is Component)
					((Component) pair.Value).CopyMembers((Component) pair.Key, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Awaken();
			return map[original];
		}

		// Takes effect at the frame's end.
		public static void Destroy(Object o)
		{
			if (o)
				Player.destroyQueue.Add(o);
		}
	}

	public enum Space { World, Self }

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public bool active = true;
		public int layer;
		public string tag = "Untagged";

		public GameObject(string name) { this.name = name; AddComponent(typeof(Transform)); Player.objects.Add(this); }

		public void SetActiveRecursively(bool state)
		{
			// Only the active flag changes, on this object and on every child. Unlike Unity,
			// switching an object on or off sends no Awake, OnEnable or OnDisable here.
			active = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public Transform transform { get { return (Transform) components[0]; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type && !c.destroyed)
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T) GetComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component) Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (!Player.building && Player.objects.Contains(this) && active && c is MonoBehaviour)
				Player.Send((MonoBehaviour) c, "Awake");
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

		internal GameObject CloneTree(Dictionary<Object, Object> map, Transform parent)
		{
			GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : ""));
			map[this] = copy;
			copy.layer = layer;
			copy.tag = tag;
			copy.active = active;
			map[transform] = copy.transform;
			for (int i = 1; i < components.Count; i++) {
				Component c = (Component) Activator.CreateInstance(components[i].GetType(), true);
				c.gameObject = copy;
				copy.components.Add(c);
				map[components[i]] = c;
			}
			if (parent != null)
				copy.transform.parent = parent;
			foreach (Transform child in transform.children)
				child.gameObject.CloneTree(map, copy.transform);
			return copy;
		}

		internal void Awaken()
		{
			if (active)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour)
						Player.Send((MonoBehaviour) c, "Awake");
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Awaken();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;
		public GameObject gameObject { get { return owner; } internal set { owner = value; name = value.name; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Light light { get { return gameObject.light; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		// Field by field, through the base classes; references into the copied tree are mapped.
		internal virtual void CopyMembers(Component source, Dictionary<Object, Object> map)
		{
			// Every instance field is copied, private ones included, while Unity's Instantiate
			// carries over only serialized fields and leaves the others at their initial values.
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue(source);
					Object mapped;
					if (value is Object && map.TryGetValue((Object) value, out mapped))
						value = mapped;
					f.SetValue(this, value);
				}
			Cloned();
		}

		// Lets engine components copy the state they hold in collections.
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so setting it sends no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) { Player.invokes.Add(new Player.Invocation(this, methodName, Time.now + time, -1)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Player.invokes.Add(new Player.Invocation(this, methodName, Time.now + time, repeatRate)); }

		public object StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }

		internal override void Cloned() { started = false; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : TransformDirection(translation);
		}

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			if (relativeTo == Space.Self)
				localRotation = localRotation * Quaternion.Euler(eulerAngles);
			else
				rotation = Quaternion.Euler(eulerAngles) * rotation;
		}

		// Turns the forward axis to the point, keeping the world's up.
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 forward = worldPosition - position;
			if (forward.magnitude > 1E-05f)
				rotation = Quaternion.LookRotation(forward, Vector3.up);
		}

		/// <summary>
		/// Only direct children are matched, by exact name, and the first one wins. Unity's Find
		/// also follows a path of names split by slashes.
		/// </summary>
		public Transform Find(string childName)
		{
			foreach (Transform child in children)
				if (child.gameObject.name == childName)
					return child;
			return null;
		}

		public Transform GetChild(int index) { return children[index]; }

		internal override void CopyMembers(Component source, Dictionary<Object, Object> map)
		{
			Transform t = (Transform) source;
			localPosition = t.localPosition;
			localRotation = t.localRotation;
			localScale = t.localScale;
		}
	}
}
