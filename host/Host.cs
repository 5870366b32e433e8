// The start: plays the engine's part. It builds the objects of scenes 0, 1 and 2 in code, feeds the
// typed input to the stand-in's frames and prints what the screen shows. Art and sound are named placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>
	/// One skin object is handed to the title, to each player and to Aero, so the scripts of every
	/// scene get the same instance.
	/// </summary>
	static GUISkin skin = new GUISkin { name = "skin" };
	/// <summary>
	/// level() sets this each time it builds scene 1, and show() reads it only while scene 1 is
	/// loaded. In other scenes it still points at objects that the load destroyed.
	/// </summary>
	static scrSunset sunset;

	public static void Main(string[] args)
	{
		if (args.Length == 2)
		{
			Screen.width = int.Parse(args[0]);
			Screen.height = int.Parse(args[1]);
		}
		Start();
		string line;
		while (!Application.quitAsked && (line = Console.ReadLine()) != null) Feed(line);
	}

	/// <summary>
	/// The array position is the scene index that LoadLevel uses: title is 0, level is 1 and end is
	/// 2. Begin builds scene 0 at once, before any frame runs.
	/// </summary>
	public static void Start() { Application.Begin(new Action[] { title, level, end }); }

	// A line: a count of frames, then the keys held, NAME=VALUE for an axis, click:X,Y for the first frame.
	public static void Feed(string line)
	{
		// Text after '#' is dropped, so "30 UpArrow # ride" gives the words 30 and UpArrow. A
		// blank or comment-only line runs no frame and prints nothing.
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		HashSet<KeyCode> keys = new HashSet<KeyCode>();
		Dictionary<string, float> axes = new Dictionary<string, float>();
		Vector3? click = null;
		int frames;
		// A negative or non-numeric count fails the line, but the remaining words are still
		// checked below.
		bool read = int.TryParse(words[0], out frames) && frames >= 0;
		foreach (string word in words.Skip(1))
		{
			string[] pair = word.Split('='), xy = word.Replace("click:", "").Split(',');
			float x, y;
			KeyCode key;
			// Each word is tried as a click, then as an axis, then as a key. "click:220,548" gives
			// the point (220, 548, 0), "JoystickUp=0.5" sets that axis, and "UpArrow" holds that
			// key. The letter test keeps a bare number such as "3" from parsing as a KeyCode.
			if (word.StartsWith("click:") && xy.Length == 2 && float.TryParse(xy[0], out x) && float.TryParse(xy[1], out y)) click = new Vector3(x, y, 0);
			else if (pair.Length == 2 && float.TryParse(pair[1], out x)) axes[pair[0]] = x;
			else if (char.IsLetter(word[0]) && Enum.TryParse(word, out key)) keys.Add(key);
			else read = false;
		}
		// One bad word rejects the whole line before any input changes or any frame runs.
		if (!read)
		{
			Console.WriteLine("cannot read: " + line);
			return;
		}
		// Input is replaced, not merged: a key left off the line is released. Step clears
		// GUI.click after OnGUI, so a click lasts only for the first frame.
		Input.held = keys;
		Input.axes = axes;
		GUI.click = click;
		for (int i = 0; i < frames && !Application.quitAsked; i++) Application.Step();
		show();
	}

	static void show()
	{
		Console.WriteLine("scene " + Application.loadedLevel + ", time " + Time.time.ToString("0.000") + " s" + (Application.quitAsked ? ", quit" : ""));
		foreach (scrTitle t in Object.FindObjectsOfType<scrTitle>()) Console.WriteLine("barrett heading " + t.barrett.eulerAngles.y);
		foreach (scrPlayer p in Object.FindObjectsOfType<scrPlayer>())
		{
			Console.WriteLine("Player " + p.transform.position + " heading " + p.transform.eulerAngles.y.ToString("0.0") + " " + p.myState
				+ " " + p.animation.playing + "/" + p.servbotAnim.playing + (p.fx[0].gameObject.active ? ", dust" : ""));
		}
		foreach (Camera c in Object.FindObjectsOfType<Camera>()) Console.WriteLine("camera " + c.name + " rect " + c.rect);
		if (Application.loadedLevel == 1)
		{
			Console.WriteLine("light " + sunset.dirLight.color + ", fog " + RenderSettings.fogColor + ", water horizon " + sunset.water.GetColor("_horizonColor")
				+ ", sky " + (sunset.skyNormal.active ? "normal" : "sunset") + ", servbots left " + Object.FindObjectsOfType<scrServbot>().Length);
		}
		foreach (string item in GUI.items) Console.WriteLine("  " + item);
	}

	static GameObject make(string name, float z, params Type[] components)
	{
		GameObject g = new GameObject(name, components);
		g.transform.position = new Vector3(0, 0, z);
		return g;
	}

	/// <summary>
	/// Children start inactive, so FindObjectsOfType skips them until a script turns them on. The
	/// parent link makes kill destroy them along with the player.
	/// </summary>
	static GameObject child(string name, Transform parent, params Type[] components)
	{
		GameObject g = make(name, 0, components);
		g.transform.parent = parent;
		g.active = false;
		return g;
	}

	static T trigger<T>(string name, float z, float radius) where T : Component
	{
		GameObject g = make(name, z, typeof(Collider), typeof(T));
		g.GetComponent<Collider>().isTrigger = true;
		g.GetComponent<Collider>().radius = radius;
		return g.GetComponent<T>();
	}

	static GameObject camera(params Type[] more)
	{
		make("Input", 0, typeof(scrInput));
		return make("Main Camera", -10, new[] { typeof(Camera), typeof(scrCameraAspectRatio) }.Concat(more).ToArray());
	}

	static void title()
	{
		camera();
		scrTitle t = make("Title", 0, typeof(scrTitle)).GetComponent<scrTitle>();
		t.title = new Texture2D { name = "title" };
		t.mySkin = skin;
		t.barrett = make("barrett", 0).transform;
	}

	static scrPlayer player()
	{
		GameObject g = make("Player", 0, typeof(CharacterController), typeof(Animation), typeof(scrPlayer));
		g.tag = "Player";
		// Starting at y = 2 leaves the player above the ground plane y = 0, so it begins in the
		// air.
		g.transform.position = new Vector3(0, 2, 0);
		scrPlayer p = g.GetComponent<scrPlayer>();
		p.mySkin = skin;
		p.myTex = new[] { new Texture2D { name = "servbot icon" }, new Texture2D { name = "clock" }, new Texture2D { name = "start banner" } };
		p.myServbots = Enumerable.Range(1, 15).Select(i => child("Servbot figure " + i, g.transform)).ToArray();
		p.fx = new[] { "Dust L", "Dust R" }.Select(n => child(n, g.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>()).ToArray();
		p.servbotAnim = make("Rider", 0, typeof(Animation)).GetComponent<Animation>();
		p.servbotAnim.transform.parent = g.transform;
		p.mainCamera = camera(typeof(scrCamera)).GetComponent<scrCamera>();
		return p;
	}

	// 40 servbots in a row ahead of the player: 10 of level One, 12 Two, 15 Three, 3 Four.
	static void level()
	{
		RenderSettings.fogColor = new Color32(128, 128, 128, 255);
		scrPlayer p = player();
		GameObject shadow = make("Blob shadow", 0);
		shadow.active = false;
		int[] counts = { 10, 12, 15, 3 };
		int n = 0;
		for (int l = 0; l < counts.Length; l++)
		{
			for (int i = 0; i < counts[l]; i++, n++)
			{
				// Servbot n+1 stands at z = 20 + 20n, from 20 for the first to 800 for the
				// fortieth, each with a trigger radius of 1.5.
				scrServbot s = trigger<scrServbot>("Servbot " + (n + 1), 20 + 20 * n, 1.5f);
				s.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "servbot clip" };
				s.blobShadow = shadow;
				s.Player = p;
				s.myLevel = (scrServbot.Level)l;
			}
		}
		make("Skybox", 0, typeof(scrSkybox)).GetComponent<scrSkybox>().center = p.transform;
		sunset = make("Sunset", 0, typeof(scrSunset)).GetComponent<scrSunset>();
		sunset.dirLight = make("Directional Light", 0, typeof(Light)).GetComponent<Light>();
		sunset.water = new Material("Water");
		sunset.skyNormal = make("Sky normal", 0);
		sunset.skySunset = make("Sky sunset", 0);
	}

	static void end()
	{
		player();
		trigger<scrAero>("Aero", 30, 3).mySkin = skin;
	}
}
