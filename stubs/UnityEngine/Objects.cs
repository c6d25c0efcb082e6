// Stand-in for Unity's scene objects: GameObject, its components (Transform, Camera, AudioSource, MonoBehaviour) and Vector3.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Each GameObject joins Player's object list with its Transform; each added MonoBehaviour goes
	/// to Player, which sends Awake.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Player.objects.Find(gameObject => gameObject.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Player.Add(behaviour);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// The object's own components, then its children's, in the order they were added.
		public Component[] GetComponentsInChildren(Type type)
		{
			IEnumerable<Component> found = gameObject.components.Where(type.IsInstanceOfType);
			foreach (Transform child in transform.children)
				found = found.Concat(child.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
			}
		}
	}

	public class Camera : Component
	{
		public float orthographicSize;

		public static Camera main
		{
			// Matched by object name here, unlike Unity, which returns the first enabled camera
			// tagged MainCamera.
			get { return GameObject.Find("MainCamera")?.GetComponent<Camera>(); }
		}
	}

	// The speaker is the console: a sound that plays prints its object's name.
	public class AudioSource : Component
	{
		public float volume = 1;

		public void Play()
		{
			if (volume > 0)
				Console.WriteLine("♪ " + name);
		}
	}

	// Message methods (Awake, Start, Update, OnGUI) are found by name and called by the Player.
	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// Calls only this behaviour and skips a missing method, unlike Unity, which calls every
		/// script on the object and logs an error without a receiver.
		/// </summary>
		internal void SendMessage(string methodName)
		{
			var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
				((Action)Delegate.CreateDelegate(typeof(Action), this, method))();
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Player.StartCoroutine(routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
