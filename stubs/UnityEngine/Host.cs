// Not part of Unity's API: the one piece of the stand-in engine that the host (the example or a
// test) drives in place of the engine's player loop. It holds the keys, registers scenes by name,
// loads a scene and steps a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> maLastKeys = new HashSet<KeyCode>();
		internal static readonly List<GameObject> maObjects = new List<GameObject>();
		internal static string mPendingScene;
		internal static AsyncOperation mPendingLoad;
		static bool mbLoading;
		static readonly Dictionary<string, Action> maScenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> maMessages = new Dictionary<(Type, string), MethodInfo>();

		public static void Register(string lName, Action lBuild)
		{
			maScenes[lName] = lBuild;
		}

		// Destroys the objects of the scene before, builds the named one, then enables what is active.
		public static void Load(string lName)
		{
			foreach(GameObject go in maObjects)
			{
				go.mbDestroyed = true;
				go.maComponents.ForEach(c => c.mbDestroyed = true);
			}
			maObjects.Clear();
			mbLoading = true;
			maScenes[lName]();
			mbLoading = false;
			foreach(GameObject go in maObjects.Where(go => go.transform.parent == null).ToArray())
			{
				Enable(go);
			}
		}

		// One frame: Start where due, FixedUpdate, Update, LateUpdate and OnGUI, then a pending load.
		public static void Step()
		{
			Pass(null);
			Pass("FixedUpdate");
			Pass("Update");
			Pass("LateUpdate");
			Pass("OnGUI");
			maLastKeys = new HashSet<KeyCode>(Keys);
			if(mPendingScene != null)
			{
				string lScene = mPendingScene;
				mPendingScene = null;
				Load(lScene);
				mPendingLoad.progress = 1.0f;
			}
		}

		static void Pass(string lMethod)
		{
			foreach(GameObject go in maObjects.ToArray())
			{
				foreach(Component c in go.maComponents.ToArray())
				{
					if(!go.activeInHierarchy)
					{
						break;
					}
					if(!c.mbStarted)
					{
						c.mbStarted = true;
						Call(c, "Start", null);
					}
					if(lMethod != null)
					{
						Call(c, lMethod, null);
					}
				}
			}
		}

		// OnEnable to the object and its children that are active, unless a scene is being built.
		internal static void Enable(GameObject go)
		{
			if(mbLoading || !go.activeSelf)
			{
				return;
			}
			foreach(Component c in go.maComponents.ToArray())
			{
				Call(c, "OnEnable", null);
			}
			foreach(Transform lChild in go.transform.maChildren.ToArray())
			{
				Enable(lChild.gameObject);
			}
		}

		// A message is found by name, private or not; as in Unity, what it throws is logged.
		internal static void Call(Component c, string lMethod, object lValue)
		{
			if(!maMessages.TryGetValue((c.GetType(), lMethod), out MethodInfo lInfo))
			{
				lInfo = c.GetType().GetMethod(lMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				maMessages[(c.GetType(), lMethod)] = lInfo;
			}
			if(lInfo == null || c.mbDestroyed)
			{
				return;
			}
			try
			{
				lInfo.Invoke(c, lInfo.GetParameters().Length == 0 ? null : new[] { lValue });
			}
			catch(TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}
	}
}
