// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): the members the game's scripts call, written from those calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectname;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectname; }
			set { objectname = value; }
		}

		// false for null and for a destroyed object
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		/// <summary>
		/// Only a GameObject can be copied here, since the cast throws for a Component, unlike
		/// Unity, which also clones a component together with its object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null, original.name + "(Clone)");
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// The object is removed at once and must be a GameObject, unlike Unity, which delays
		/// destruction to the end of the frame and also accepts components.
		/// </summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).Remove();
		}

		/// <summary>
		/// Only the type name is given here, unlike Unity, which includes the object's name as
		/// well.
		/// </summary>
		public override string ToString()
		{
			return GetType().Name;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// The transform is not in the components list, so asking for Transform gives null here,
		/// unlike Unity, where GetComponent returns the object's Transform.
		/// </summary>
		public Component GetComponent(Type type)
		{
			return components.Find(component => type.IsInstanceOfType(component));
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public void SendMessage(string methodName)
		{
			Send(methodName, new object[0]);
		}

		public void SendMessage(string methodName, object value)
		{
			Send(methodName, new object[] { value });
		}

		// calls the method of that name, of any access, on each script of the object
		void Send(string methodName, object[] args)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour && Engine.Call((MonoBehaviour)component, methodName, args))
				{
					received = true;
				}
			}
			if (!received)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal GameObject Copy(Transform parent, string copyname)
		{
			GameObject copy = new GameObject(copyname);
			copy.tag = tag;
			copy.active = active;
			copy.transform.position = transform.position;
			copy.transform.parent = parent;
			foreach (Component component in components)
			{
				copy.components.Add(component.CopyTo(copy));
			}
			foreach (Transform child in transform)
			{
				child.gameObject.Copy(copy.transform, child.name);
			}
			return copy;
		}

		internal void Remove()
		{
			foreach (Transform child in transform)
			{
				child.gameObject.Remove();
			}
			destroyed = true;
			components.ForEach(component => component.destroyed = true);
			transform.parent = null;
			Engine.objects.Remove(this);
		}

		// the scene player's line for the object: position, tag, facing and each component's state
		public override string ToString()
		{
			return name + " " + transform.position + (tag == "Untagged" ? "" : " tag " + tag) + (transform.forward.Equals(new Vector3(0, 0, 1)) ? "" : " facing " + transform.forward) + ": " + string.Join("; ", components);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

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

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CopyTo(GameObject copy)
		{
			Component component = (Component)MemberwiseClone();
			component.gameObject = copy;
			return component;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		internal override Component CopyTo(GameObject copy)
		{
			MonoBehaviour behaviour = (MonoBehaviour)base.CopyTo(copy);
			behaviour.started = false;
			return behaviour;
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public void LookAt(Transform target)
		{
			forward = (target.position - position).normalized;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
