// The host's part of the UnityEngine stand-in (not Unity API): it runs the frames (1/60 s each,
// paced to the wall clock), calls the scripts' message methods as Unity does (Awake, Start,
// FixedUpdate, Update, coroutines, destroys at the end of the frame), copies prefabs for
// Instantiate, sends messages such as OnApplicationPause, and hands a scene that
// SceneManager.LoadScene asked for to the program that builds it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Host
	{
		public const float FRAME_TIME = 1 / 60f;

		/// <summary>Builds the scene that SceneManager.LoadScene asked for.</summary>
		public static Action<int> sceneBuilder;

		internal static double time;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(Object obj, double time)> destroyQueue = new List<(Object, double)>();
		internal static int pendingScene = -1;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Runs frames for the given seconds of game time, paced to the wall clock.</summary>
		public static void Run(float seconds)
		{
			Stopwatch clock = Stopwatch.StartNew();
			int frames = Math.Max(1, (int)Math.Round(seconds / FRAME_TIME));
			for (int i = 0; i < frames; i++)
			{
				double ahead = i * FRAME_TIME * 1000 - clock.Elapsed.TotalMilliseconds;
				if (ahead > 1)
					Thread.Sleep((int)ahead);
				RunFrame();
			}
		}

		static void RunFrame()
		{
			time += FRAME_TIME;
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
			{
				if (!behaviour.started && IsLive(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			List<MonoBehaviour> live = ActiveBehaviours();
			foreach (MonoBehaviour behaviour in live)
			{
				if (behaviour.started && IsLive(behaviour))
					Call(behaviour, "FixedUpdate");
			}
			foreach (MonoBehaviour behaviour in live)
			{
				if (behaviour.started && IsLive(behaviour))
					Call(behaviour, "Update");
			}
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (!IsLive(coroutine.owner))
					coroutine.done = true;
				else if (!coroutine.done && time >= coroutine.wakeTime - 1e-6)
					Step(coroutine);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (var entry in destroyQueue.ToArray())
			{
				if (entry.time <= time + 1e-6)
				{
					destroyQueue.Remove(entry);
					DestroyNow(entry.obj);
				}
			}
			if (pendingScene >= 0)
			{
				int scene = pendingScene;
				pendingScene = -1;
				foreach (GameObject gameObject in objects.ToArray())
					DestroyNow(gameObject);
				coroutines.Clear();
				destroyQueue.Clear();
				sceneBuilder?.Invoke(scene);
			}
		}

		/// <summary>Sends a message to every behaviour active in the hierarchy, as Unity does for
		/// OnApplicationPause.</summary>
		public static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
				Call(behaviour, message, args);
		}

		static bool IsLive(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

		static List<MonoBehaviour> ActiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (!gameObject.activeInHierarchy)
					continue;
				foreach (Component component in gameObject.components)
				{
					if (component is MonoBehaviour behaviour && behaviour.awoken)
						list.Add(behaviour);
				}
			}
			return list;
		}

		/// <summary>Calls a message method by name, public or private, declared anywhere in the
		/// script's class chain.</summary>
		internal static void Call(MonoBehaviour behaviour, string name, params object[] args)
		{
			Type type = behaviour.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length == args.Length)
						{
							method = m;
							break;
						}
					}
				}
				methods[(type, name)] = method;
			}
			if (method == null)
				return;
			try
			{
				method.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		/// <summary>Runs a coroutine to its next yield and sets when it goes on.</summary>
		internal static void Step(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				coroutine.done = true;
				return;
			}
			coroutine.wakeTime = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : time + FRAME_TIME;
		}

		/// <summary>Calls Awake on every script not yet awake in this object's active hierarchy.</summary>
		internal static void Wake(GameObject gameObject)
		{
			if (!gameObject.activeInHierarchy)
				return;
			foreach (Component component in gameObject.components.ToArray())
			{
				if (component is MonoBehaviour behaviour && !behaviour.awoken)
				{
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
				Wake(child.gameObject);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject gameObject)
			{
				foreach (Transform child in gameObject.transform.children.ToArray())
					DestroyNow(child.gameObject);
				// Marked first, so that leaving an inactive parent wakes nothing.
				gameObject.destroyed = true;
				gameObject.transform.SetParent(null, false);
				foreach (Component component in gameObject.components)
					component.destroyed = true;
				objects.Remove(gameObject);
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}

		internal static GameObject GameObjectOf(Object obj) => obj is GameObject gameObject ? gameObject : ((Component)obj).gameObject;

		/// <summary>Copies the object's whole hierarchy with its public fields; references that lead
		/// inside the original point at the copy's own objects.</summary>
		internal static T Clone<T>(T original) where T : Object
		{
			GameObject source = GameObjectOf(original);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component component && !(component is Transform))
					CopyFields(component, (Component)pair.Value, map);
			}
			copy.transform.localPosition = source.transform.position;
			Wake(copy);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.SetActiveSilently(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.sizeDelta = source.transform.sizeDelta;
			foreach (Component component in source.components)
			{
				if (component is Transform)
					continue;
				Component componentCopy = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.Attach(componentCopy);
				map[component] = componentCopy;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
						field.SetValue(copy, CopyValue(field.GetValue(source), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object obj)
				return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
			if (value is Array array)
			{
				Array arrayCopy = (Array)array.Clone();
				for (int i = 0; i < arrayCopy.Length; i++)
					arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
				return arrayCopy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList listCopy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					listCopy.Add(CopyValue(item, map));
				return listCopy;
			}
			return value;
		}
	}
}
