// The host: plays Unity's part. It registers the build list, loads scene 0, then reads one command a line
// from standard input and runs frames of 1/60 s (see README.md for the commands).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public const float FrameTime = 1f / 60f;

	public static void Start()
	{
		Application.SetBuildList(Scenes.BuildList);
		Application.LoadLevel(0);
		Frame();
	}

	// One frame; where it loaded a scene, one more, so that the new scene's scripts have started.
	static void Frame()
	{
		Camera before = Camera.main;
		Application.RunFrame(FrameTime);
		if (Camera.main != before) Application.RunFrame(FrameTime);
	}

	/// <summary>Runs one command; false once the game has ended.</summary>
	public static bool Command(string line)
	{
		string[] words = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return Application.isPlaying;
		string verb = words[0].ToLowerInvariant(), arg = words.Length > 1 ? words[1] : "";
		switch (verb)
		{
			case "press":
				// A frame first: a finger can only tap what has been shown for a frame, and started.
				Frame();
				GameObject button = GameObject.Find(arg);
				if (button == null) { Console.WriteLine("No active object " + arg); Frame(); break; }
				button.SendMessage("OnPress", true);
				button.SendMessage("OnPress", false);
				Frame();
				break;
			case "key":
			case "hold":
			case "release":
				KeyCode key;
				if (!Enum.TryParse(arg, true, out key)) { Console.WriteLine("No key " + arg); Frame(); break; }
				if (verb == "key") Input.PressKey(key); else if (verb == "hold") Input.HoldKey(key); else Input.ReleaseKey(key);
				Frame();
				break;
			case "touch":
				GameObject touched = GameObject.Find(arg);
				EasyButton easyButton = touched == null ? null : touched.GetComponent<EasyButton>();
				if (easyButton == null) { Console.WriteLine("No active button " + arg); Frame(); break; }
				easyButton.Down();
				Application.RunFrame(FrameTime);
				Application.RunFrame(FrameTime);
				easyButton.Up();
				Frame();
				break;
			case "stick":
				float[] axis = arg.Split(' ').Where(s => s != "").Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				EasyJoystick stick = UnityEngine.Object.FindObjectOfType<EasyJoystick>();
				if (stick == null || axis.Length != 2) { Console.WriteLine("No active stick"); Frame(); break; }
				stick.Move(new Vector2(axis[0], axis[1]));
				Frame();
				break;
			case "wait":
				int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FrameTime);
				for (int i = 0; i < frames && Application.isPlaying; i++) Frame();
				break;
			case "show":
				Console.WriteLine(Show());
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("Commands: press NAME, key K, hold K, release K, touch NAME, stick X Y, wait SECONDS, show, quit");
				break;
		}
		return Application.isPlaying;
	}

	/// <summary>The scene's name, the active labels' text and the active sprites with their sprite name and fill.</summary>
	public static string Show()
	{
		string text = "scene " + Application.loadedLevel + " " + Application.loadedLevelName;
		foreach (UILabel label in Scenes.Active<UILabel>())
			text += "\nlabel " + label.name + ": " + label.text.Replace("\n", " / ");
		foreach (UISprite sprite in Scenes.Active<UISprite>())
			text += "\nsprite " + sprite.name + ": " + sprite.spriteName + (sprite.fillAmount < 1 ? " " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "");
		return text;
	}

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Command(line)) { }
	}
}
