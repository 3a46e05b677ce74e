// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour and MonoBehaviour.
// Objects live in the scene kept by Engine; a prefab is an object kept out of it until cloned.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// A destroyed object compares equal to null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Clones a GameObject with its children and copies of their components, named
		/// "name(Clone)"; references inside the clone point at the cloned objects.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = source.CloneInto(null, map);
			foreach (Object copy in map.Values) {
				if (copy is Component component && !(copy is Transform))
					Remap(component, map);
			}
			clone.name = source.name + "(Clone)";
			Engine.Activated(clone);
			return clone as T;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T clone = Instantiate(original);
			Transform transform = (clone as GameObject).transform;
			transform.position = position;
			transform.rotation = rotation;
			return clone;
		}

		static void Remap(Component component, Dictionary<Object, Object> map)
		{
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (field.GetValue(component) is Object value && map.TryGetValue(value, out Object copy))
						field.SetValue(component, copy);
				}
			}
		}

		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject == null)
				return;
			if (gameObject.activeInHierarchy)
				Engine.Deactivated(gameObject);
			gameObject.transform.parent = null;
			gameObject.Remove();
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.Later(null, () => Destroy(obj), t);
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool inScene = true;
		bool active = true;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get {
				Transform parent = transform.parent;
				return active && inScene && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy)
				Engine.Deactivated(this);
			else if (!was && activeInHierarchy)
				Engine.Activated(this);
		}

		/// <summary>
		/// Adds the component and, first, the types named by its RequireComponent attributes.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>(true)) {
				if (GetComponent(require.type) == null)
					AddComponent(require.type);
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is BoxCollider box)
				Engine.boxes.Add(box);
			if (component is MonoBehaviour script) {
				Engine.scripts.Add(script);
				if (activeInHierarchy)
					Engine.Wake(script);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components) {
				if (type.IsInstanceOfType(component))
					return component;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(component => component is T).ConvertAll(component => (T)component).ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>
		/// Finds an active object in the scene by name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in Engine.scene) {
				if (gameObject.name == name && gameObject.activeInHierarchy)
					return gameObject;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.scene.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		internal GameObject CloneInto(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(name);
			clone.tag = tag;
			clone.active = active;
			map[this] = clone;
			map[transform] = clone.transform;
			clone.transform.parentTransform = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			if (parent != null)
				parent.children.Add(clone.transform);
			foreach (Component component in components) {
				if (component is Transform)
					continue;
				Component copy = (Component)component.Copy();
				copy.gameObject = clone;
				if (copy is MonoBehaviour script) {
					script.awoken = script.started = false;
					Engine.scripts.Add(script);
				}
				clone.components.Add(copy);
				if (copy is BoxCollider box)
					Engine.boxes.Add(box);
				map[component] = copy;
			}
			foreach (Transform child in transform.children)
				child.gameObject.CloneInto(clone.transform, map);
			return clone;
		}

		/// <summary>
		/// Takes the object and its children out of the scene.
		/// </summary>
		internal void Remove()
		{
			inScene = false;
			destroyed = true;
			Engine.scene.Remove(this);
			Engine.scripts.RemoveAll(script => script.gameObject == this);
			Engine.boxes.RemoveAll(box => box.gameObject == this);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Remove();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		/// <summary>
		/// A script on an active object gets OnEnable or OnDisable when this changes.
		/// </summary>
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour script && script.awoken && gameObject.activeInHierarchy)
					Engine.Send(script, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Calls the named method after that much scaled time, even if the object was deactivated
		/// meanwhile.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			Engine.Later(this, () => Engine.Send(this, methodName), time, methodName);
		}

		/// <summary>
		/// Drops this script's pending Invokes of that method.
		/// </summary>
		public void CancelInvoke(string methodName)
		{
			Engine.Cancel(this, methodName);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Engine.Send(this, methodName));
		}

		public void StartCoroutine(string methodName, object value)
		{
			StartCoroutine((IEnumerator)Engine.Send(this, methodName, value));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
