// Stand-in for the Unity engine's scene objects (UnityEngine and UnityEngine.UI): only the members
// the game's scripts and the example host use. Nothing is drawn; the host prints what is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// In Unity, Destroy removes the object only after the current frame's updates. Here it
		/// goes at once, as with DestroyImmediate.
		/// </summary>
		public static void Destroy(Object obj) => DestroyImmediate(obj);
		public static void DestroyObject(Object obj) => DestroyImmediate(obj);

		// The object and its children leave the scene: not shown, not found, no more Update or Invoke.
		public static void DestroyImmediate(Object obj)
		{
			// A component passed here is left in place, unlike Unity, which removes it from its
			// object.
			if (!(obj is GameObject gone)) return;
			foreach (var g in gone.Tree().ToList())
			{
				g.destroyed = true;
				Engine.objects.Remove(g);
				Engine.calls.RemoveAll(c => c.Target.gameObject == g);
			}
			gone.transform.parent = null;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal bool destroyed;
		readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		internal IEnumerable<Component> Components => components;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();
		// The object itself first, then its children depth-first.
		public T[] GetComponentsInChildren<T>() where T : Component => Tree().SelectMany(g => g.components.OfType<T>()).ToArray();

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component
	{
		/// <summary>
		/// The position is a plain field: moving a parent does not move its children, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;
		public readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.####}, {1:0.####}, {2:0.####})", x, y, z);
	}

	public class Sprite : Object
	{
		public readonly string name;
		public Sprite(string name) => this.name = name;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool enabled = true;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	// Plays no animation: the game only switches it on and off and sends it triggers.
	public class Animator : Behaviour
	{
		public void SetTrigger(string name) { }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.calls.Add(new Engine.Call { Target = this, Method = methodName, At = Engine.Now + time, Every = repeatRate });
		public void CancelInvoke(string methodName) => Engine.calls.RemoveAll(c => c.Target == this && c.Method == methodName);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		float fill = 1;
		// Held between 0 and 1, as the engine does.
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}
}
