// Stand-in for the part of Unity's engine that the game calls: objects, components and assets.
// The assets (textures, clips, skins) are blank placeholders that carry a name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
		public GUIStyle box = new GUIStyle();
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.Find(o => o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		// Moves along the object's own axes, turned by eulerAngles.y about the y axis.
		public void Translate(float x, float y, float z)
		{
			double turn = eulerAngles.y * Math.PI / 180;
			float cos = (float)Math.Cos(turn);
			float sin = (float)Math.Sin(turn);
			position = new Vector3(position.x + x * cos + z * sin, position.y + y, position.z - x * sin + z * cos);
		}
	}

	public class Renderer : Component
	{
		public Bounds bounds;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public static List<string> played = new List<string>();

		/// <summary>
		/// Play only appends the clip's name to played and sounds nothing, unlike Unity, which
		/// plays the clip.
		/// </summary>
		public void Play()
		{
			played.Add(clip.name);
		}
	}

	public class Camera : Component
	{
		public float orthographicSize;

		/// <summary>
		/// Unlike Unity, which returns the first enabled camera tagged MainCamera, this stub
		/// returns the first Camera found on any object, whatever its tag.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in PlayerLoop.objects)
				{
					Camera found = o.transform.GetComponent<Camera>();
					if (found != null)
						return found;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x * 2 / Screen.width - 1) * halfWidth,
				centre.y + (position.y * 2 / Screen.height - 1) * orthographicSize, centre.z + position.z);
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.StartCoroutine(routine);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
