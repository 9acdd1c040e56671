// Stand-in for UnityEngine's object model (the engine is a host program, not rebuilt): Object,
// GameObject, Component, MonoBehaviour, Transform/RectTransform and coroutines. No rendering or
// physics; the lifecycle and the frames are run by Host.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		public static T Instantiate<T>(T original) where T : Object => Host.Clone(original);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// The rotation argument is ignored, unlike Unity, which applies it to the copy; only
			// the position is set.
			T copy = Host.Clone(original);
			Host.GameObjectOf(copy).transform.position = position;
			return copy;
		}

		/// <summary>Takes effect at the end of the frame, or after the delay.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if ((object)obj != null)
				Host.destroyQueue.Add((obj, Host.time + t));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Host.Step(coroutine);
			if (!coroutine.done)
				Host.coroutines.Add(coroutine);
			return coroutine;
		}

		public void StopCoroutine(Coroutine coroutine)
		{
			if (coroutine != null)
				coroutine.done = true;
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeTime;
		internal bool done;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public RectTransform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform here; Unity gives a new GameObject a plain
			// Transform.
			transform = new RectTransform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal void SetActiveSilently(bool value) => active = value;

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Host.Wake(this);
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			component.name = name;
			components.Add(component);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			Host.Wake(this);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
					return found;
			}
			return default;
		}

		/// <summary>Calls the named method on every script of this object that has it.</summary>
		public void SendMessage(string methodName)
		{
			// A name that no script has is passed over silently here, whereas Unity's default
			// SendMessage logs an error when nothing receives it.
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour behaviour)
					Host.Call(behaviour, methodName);
			}
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent => parentTransform;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		/// <summary>World position: the parent's, plus the parent's world scale times localPosition.</summary>
		public Vector3 position
		{
			// No rotation enters the world position, unlike Unity's, where the parent's rotation
			// turns localPosition as well.
			get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
			set => localPosition = parent == null ? value : Divide(value - parent.position, parent.lossyScale);
		}

		public void SetParent(Transform newParent) => SetParent(newParent, true);

		/// <summary>With worldPositionStays the world position and scale are kept.</summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 worldPosition = position, worldScale = lossyScale;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			if (worldPositionStays)
			{
				position = worldPosition;
				localScale = newParent == null ? worldScale : Divide(worldScale, newParent.lossyScale);
			}
			Host.Wake(gameObject);
		}

		static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
	}

	/// <summary>Every GameObject's transform; anchoredPosition is localPosition's x and y.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		public Vector2 anchoredPosition
		{
			// Unity measures anchoredPosition from the anchor reference point; this stub ignores
			// anchors and reads localPosition directly.
			get => new Vector2(localPosition.x, localPosition.y);
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}
}
