// A plain stand-in for the Unity engine: only what the game's scripts call and the host sets and
// reads. No rendering, physics or sound.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
	}

	public class Object
	{
		public string name;
		public static List<GameObject> scene = new List<GameObject>();

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// The clone gets only the name with "(Clone)", the position and the rotation. Unity
			// instead copies the original's components and children.
			var clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return scene.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;

		public void Translate(float x, float y, float z)
		{
			position.x += x;
			position.y += y;
			position.z += z;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 totalForce;

		public void AddForce(Vector2 force)
		{
			totalForce.x += force.x;
			totalForce.y += force.y;
		}
	}

	public class Animator : Component
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.GetValueOrDefault(name); }
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// A new AudioSource starts with pitch 0 here, unlike Unity, where it starts at 1.
		/// </summary>
		public float pitch;
		public bool isPlaying;
		// Each Play restarts the sound.
		public int plays;

		public void Play() { isPlaying = true; plays++; }
		public void Stop() { isPlaying = false; }
	}

	public class Collider2D : Component
	{
	}

	public static class Input
	{
		public static int touchCount;
		public static bool mouseButton;

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseButton;
		}
	}
}
