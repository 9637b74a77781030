// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour): not
// Unity's code, only the members that the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool mbDestroyed;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		// As in Unity, an object that was destroyed compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool lbANull = (object)a == null || a.mbDestroyed;
			bool lbBNull = (object)b == null || b.mbDestroyed;
			return (lbANull || lbBNull) ? (lbANull && lbBNull) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object lComponent)
		{
			// Only components are accepted here: a GameObject throws InvalidCastException. The
			// component also leaves its object at once, whereas Unity takes any Object and
			// destroys it after the current frame's updates.
			Component c = (Component)lComponent;
			c.gameObject.maComponents.Remove(c);
			c.mbDestroyed = true;
		}

		public static Object Instantiate(Object lOriginal, Vector3 lPosition, Quaternion lRotation)
		{
			GameObject lCopy = ((GameObject)lOriginal).Copy(null);
			lCopy.name += "(Clone)";
			lCopy.transform.position = lPosition;
			lCopy.transform.rotation = lRotation;
			Host.Enable(lCopy);
			return lCopy;
		}

		public static Object[] FindObjectsOfType(Type lType)
		{
			Component[] laFound = Host.maObjects.Where(go => go.activeInHierarchy).SelectMany(go => go.maComponents).Where(lType.IsInstanceOfType).ToArray();
			Array laTyped = Array.CreateInstance(lType, laFound.Length);
			Array.Copy(laFound, laTyped, laFound.Length);
			return (Object[])laTyped;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> maComponents = new List<Component>();
		bool mbActive = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string lName)
		{
			name = lName;
			transform = AddComponent<Transform>();
			Host.maObjects.Add(this);
		}

		public bool activeSelf
		{
			get { return mbActive; }
		}

		public bool activeInHierarchy
		{
			get { return mbActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool lbActive)
		{
			bool lbWasActive = activeInHierarchy;
			mbActive = lbActive;
			if(!lbWasActive && activeInHierarchy)
			{
				Host.Enable(this);
			}
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake or OnEnable is called on the new component here, whereas Unity's
			// AddComponent runs them at once on an active object.
			T c = new T();
			c.gameObject = this;
			maComponents.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return maComponents.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string lMethod, object lValue)
		{
			if(!activeInHierarchy)
			{
				return;
			}
			// A message that no component has is dropped silently here, while Unity's default
			// SendMessage logs an error for a missing receiver.
			foreach(Component c in maComponents.ToArray())
			{
				Host.Call(c, lMethod, lValue);
			}
		}

		public static GameObject Find(string lName)
		{
			return Host.maObjects.FirstOrDefault(go => go.name == lName && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string lTag)
		{
			return Host.maObjects.FirstOrDefault(go => go.tag == lTag && go.activeInHierarchy);
		}

		// Copies this object, its components with their field values and its children, under lParent.
		internal GameObject Copy(Transform lParent)
		{
			GameObject lCopy = new GameObject(name);
			lCopy.tag = tag;
			lCopy.mbActive = mbActive;
			lCopy.transform.parent = lParent;
			lCopy.transform.localPosition = transform.localPosition;
			lCopy.transform.localRotation = transform.localRotation;
			lCopy.transform.localScale = transform.localScale;
			foreach(Component c in maComponents.Where(c => !(c is Transform)))
			{
				lCopy.maComponents.Add(c.CloneOnto(lCopy));
			}
			foreach(Transform lChild in transform.maChildren.ToArray())
			{
				lChild.gameObject.Copy(lCopy.transform);
			}
			return lCopy;
		}
	}

	public class Component : Object
	{
		internal bool mbStarted;

		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// Depth first through the active objects only, this one first, as Unity's default does.
		public T GetComponentInChildren<T>() where T : Component
		{
			if(!gameObject.activeInHierarchy)
			{
				return null;
			}
			T lFound = GetComponent<T>();
			for(int i = 0; lFound == null && i < transform.childCount; i++)
			{
				lFound = transform.GetChild(i).GetComponentInChildren<T>();
			}
			return lFound;
		}

		internal Component CloneOnto(GameObject lOwner)
		{
			Component lCopy = (Component)MemberwiseClone();
			lCopy.gameObject = lOwner;
			lCopy.mbStarted = false;
			return lCopy;
		}
	}

	public class MonoBehaviour : Component
	{
	}
}
