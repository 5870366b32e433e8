// Stand-in for the Unity engine, which can't be had here: objects, components and what they do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		// Done at the end of the frame; a child goes with its parent.
		public static void Destroy(Object o) { doomed.Add((GameObject)o); }

		internal static void kill(GameObject g)
		{
			g.destroyed = true;
			scene.Remove(g);
			foreach (Component c in g.components) c.destroyed = true;
			foreach (GameObject child in scene.Where(c => c.transform.parent == g.transform).ToList()) kill(child);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only the name, tag, position and rotation are copied, and the copy gets no
			// components or children. Unity clones them all.
			GameObject copy = new GameObject(original.name);
			copy.tag = ((GameObject)original).tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// The components of type T on the active objects of the scene.
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return scene.Where(g => g.active).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			foreach (Type t in components) AddComponent(t);
			scene.Add(this);
		}

		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		List<KeyValuePair<IEnumerator, float>> waiting = new List<KeyValuePair<IEnumerator, float>>();

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waiting.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time + (wait == null ? 0 : wait.seconds)));
			}
		}

		internal void resume()
		{
			List<KeyValuePair<IEnumerator, float>> due = waiting.Where(w => w.Value <= Time.time + 0.0001f).ToList();
			waiting.RemoveAll(due.Contains);
			foreach (KeyValuePair<IEnumerator, float> w in due) StartCoroutine(w.Key);
		}

		// The engine calls a script's messages by name, private or not.
		internal void call(string message, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, args);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		/// <summary>
		/// position is kept in world space apart from parent, so a child does not move with its
		/// parent here, unlike in Unity.
		/// </summary>
		public Transform parent;

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		public void Rotate(float x, float y, float z)
		{
			eulerAngles = new Vector3(wrap(eulerAngles.x + x), wrap(eulerAngles.y + y), wrap(eulerAngles.z + z));
		}

		static float wrap(float angle) { return (angle % 360 + 360) % 360; }

		// Turns a direction about y by the heading.
		public Vector3 TransformDirection(Vector3 v)
		{
			// Only the y angle is used, whereas Unity also turns by the x and z angles.
			double a = eulerAngles.y * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(a) + v.z * Math.Sin(a)), v.y, (float)(v.z * Math.Cos(a) - v.x * Math.Sin(a)));
		}
	}

	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float depth;
		public CameraClearFlags clearFlags;
		public Color backgroundColor;
		public int cullingMask = -1;
	}

	// A trigger reaches radius around its object on x and z.
	public class Collider : Component
	{
		public bool isTrigger;
		public float radius;
		internal List<Collider> inside = new List<Collider>();
	}

	// The ground is the plane y = 0.
	public class CharacterController : Collider
	{
		public bool isGrounded;

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position;
			p = new Vector3(p.x + motion.x, p.y + motion.y, p.z + motion.z);
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	public class Animation : Component
	{
		public string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip]
		{
			get
			{
				// Any name gives a state, made on first use, whereas Unity returns null for a clip
				// the component doesn't have.
				if (!states.ContainsKey(clip)) states[clip] = new AnimationState();
				return states[clip];
			}
		}

		/// <summary>
		/// CrossFade switches at once with no blend, and SyncLayer does nothing. Unity fades over
		/// time and syncs the layer.
		/// </summary>
		public void CrossFade(string clip) { playing = clip; }
		public void SyncLayer(int layer) { }
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("sound " + clip.name + " at " + position);
		}
	}

	public class ParticleSystem : Component { }

	public class Light : Component
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material(string name) { this.name = name; }
		public void SetColor(string property, Color color) { colors[property] = color; }
		public Color GetColor(string property) { Color c; colors.TryGetValue(property, out c); return c; }
	}

	public class AudioClip : Object { }
	public class Texture2D : Object { }
	public class GUISkin : Object { }
}
