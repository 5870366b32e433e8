// Stand-in for the Unity engine, which can't be had here: the frame, scene loading, input, GUI and settings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel = -1;
		public static bool quitAsked;
		static Action[] scenes;
		static int pending = -1, frame, loadFrame;

		public static void LoadLevel(int index) { pending = index; }
		public static void Quit() { quitAsked = true; }

		// The host's part: the builders of the scenes by index; loads the first.
		public static void Begin(Action[] builders)
		{
			scenes = builders;
			quitAsked = false;
			frame = -1;
			pending = 0;
			load();
		}

		static void load()
		{
			foreach (GameObject g in Object.scene.ToList()) Object.kill(g);
			loadedLevel = pending;
			pending = -1;
			loadFrame = frame + 1;
			GUI.items.Clear();
			scenes[loadedLevel]();
		}

		// One frame: Start, Update, coroutines, triggers, OnGUI, then what is destroyed or loaded.
		public static void Step()
		{
			frame++;
			Time.time = frame * Time.deltaTime;
			Time.timeSinceLevelLoad = (frame - loadFrame) * Time.deltaTime;
			MonoBehaviour[] all = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour b in all.Where(b => !b.started))
			{
				b.started = true;
				b.call("Start");
			}
			foreach (MonoBehaviour b in all) b.call("Update");
			foreach (MonoBehaviour b in all) b.resume();
			foreach (Collider t in Object.FindObjectsOfType<Collider>().Where(c => c.isTrigger))
			{
				foreach (CharacterController ch in Object.FindObjectsOfType<CharacterController>())
				{
					float dx = ch.transform.position.x - t.transform.position.x, dz = ch.transform.position.z - t.transform.position.z;
					// Only the x,z distance against the radius counts, so a trigger here is an
					// endless upright cylinder. Unity's physics also tests height and the
					// collider's own shape.
					bool near = dx * dx + dz * dz <= t.radius * t.radius;
					if (near == t.inside.Contains(ch)) continue;
					if (near) t.inside.Add(ch);
					else t.inside.Remove(ch);
					foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>()) b.call(near ? "OnTriggerEnter" : "OnTriggerExit", ch);
				}
			}
			GUI.items.Clear();
			foreach (MonoBehaviour b in all) b.call("OnGUI");
			GUI.click = null;
			Input.last = new HashSet<KeyCode>(Input.held);
			foreach (GameObject g in Object.doomed) Object.kill(g);
			Object.doomed.Clear();
			if (pending >= 0) load();
		}
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime is fixed at 1/60 s and time is frames × deltaTime. In Unity, deltaTime is
		/// measured each frame.
		/// </summary>
		public static float time, timeSinceLevelLoad, deltaTime = 1f / 60;
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	// The host sets the keys held and the axis values.
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !last.Contains(key); }
		/// <summary>
		/// An axis the host never set reads 0 here, whereas Unity throws for an axis name that is
		/// not set up.
		/// </summary>
		public static float GetAxis(string name) { float v; axes.TryGetValue(name, out v); return v; }
	}

	// Keeps what is drawn in a frame; the host sets a click point for one frame.
	public static class GUI
	{
		public static GUISkin skin;
		public static Vector3? click;
		public static List<string> items = new List<string>();

		public static bool Button(Rect position, string text)
		{
			items.Add("button \"" + text + "\" " + position);
			return click.HasValue && position.Contains(click.Value);
		}

		public static void Label(Rect position, string text) { Label(position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { items.Add("label \"" + text + "\" " + position); }
		public static void DrawTexture(Rect position, Texture2D image) { items.Add("texture " + image.name + " " + position); }
	}

	public class GUIStyle
	{
		public string name;
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
	}

	public static class RenderSettings
	{
		public static Color fogColor;
	}
}
