// The host example: starts a scene, then reads commands, one a line, and plays frames for them.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the engine from text commands: the constructor points engine output at the writer and
/// installs Scenes.Build before loading the first scene, and Run then passes each input line to Do
/// until input ends or the game quits.
/// </summary>
public class Shell
{
	readonly TextWriter output;

	public Shell(string scene, TextWriter output)
	{
		this.output = output;
		// Both must be set before Load, which writes to Out and calls SceneBuilder; a null builder
		// would throw there.
		Engine.Out = output;
		Engine.SceneBuilder = Scenes.Build;
		Engine.Load(scene);
	}

	static void Main(string[] args)
	{
		// With no argument the game starts from the PreLoading scene.
		new Shell(args.Length > 0 ? args[0] : "PreLoading", Console.Out).Run(Console.In);
	}

	public void Run(TextReader input)
	{
		string line;
		// The prompt is written before every read, so one last prompt appears even when input has
		// ended.
		do
		{
			output.Write("> ");
			line = input.ReadLine();
		} while (line != null && Do(line));
	}

	/// <summary>Runs one command; false once the game has ended.</summary>
	public bool Do(string line)
	{
		// Splitting on single spaces keeps empty words, so a doubled space shifts the arguments of
		// tap; an empty line gives the word "" and does nothing.
		string[] words = line.Trim().Split(' ');
		// rest is everything after the command word: "select Languages English" gives rest
		// "Languages English".
		string rest = line.Trim().Substring(words[0].Length).Trim();
		// Any failure, such as a bad number, a missing word or an unknown key name, is printed by
		// the catch below, and the shell keeps reading.
		try
		{
			switch (words[0])
			{
				case "wait":
					// Seconds become frames at 60 a second, matching Engine.Frame's 1/60 s step at
					// time scale 1. For example, wait 0.5 plays 30 frames, and the loop stops
					// early once the game asks to quit.
					int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) * 60);
					for (int i = 0; i < frames && !Engine.QuitRequested; i++)
						Engine.Frame();
					break;
				case "tap":
					Engine.Tap(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
					break;
				case "key":
					Engine.Key(Enum.Parse<KeyCode>(rest));
					break;
				case "click":
					Click(rest);
					break;
				case "select":
					// The list's name ends at the first space, and the value may hold spaces; with
					// no space, cut is -1 and Substring throws.
					int cut = rest.IndexOf(' ');
					GameObject list = Find(rest.Substring(0, cut));
					if (list != null)
						list.GetComponent<UIPopupList>().value = rest.Substring(cut + 1);
					Engine.Frame();
					break;
				case "console":
					SimpleDebugConsole.AddConsoleText(rest);
					break;
				case "show":
					Show();
					break;
				case "quit":
					return false;
				case "":
					break;
				default:
					output.WriteLine("commands: wait S, tap X Y, key NAME, click NAME, select NAME VALUE, console TEXT, show, quit");
					break;
			}
		}
		catch (Exception e)
		{
			output.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message);
		}
		// Besides quit, a command ends the session only when Application.Quit has set
		// QuitRequested, for example during a played frame.
		return !Engine.QuitRequested;
	}

	/// <summary>
	/// Prints a notice and returns null when nothing is found, so callers must check.
	/// </summary>
	GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			output.WriteLine("no active object " + name);
		return go;
	}

	/// <summary>An NGUI click: nothing when the object's collider is disabled; else its button's
	/// onClick and its components' OnClick run. Then one frame.</summary>
	void Click(string name)
	{
		GameObject go = Find(name);
		// An object without a BoxCollider counts as clickable; only a collider that exists and is
		// disabled blocks the click.
		BoxCollider collider = go == null ? null : go.GetComponent<BoxCollider>();
		if (go != null && (collider == null || collider.enabled))
		{
			UIButton button = go.GetComponent<UIButton>();
			if (button != null)
				EventDelegate.Execute(button.onClick);
			// Every behaviour is offered OnClick; Engine.Call skips those with no parameterless
			// OnClick and prints exceptions instead of throwing.
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				Engine.Call(mb, "OnClick");
		}
		// One frame is played even when the click was blocked or the object was missing.
		Engine.Frame();
	}

	void Show()
	{
		output.WriteLine("scene " + Engine.SceneName + " time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (string drawn in Engine.LastFrameDrawn)
			output.WriteLine("gui " + drawn);
		// AllObjects joins both lists, so objects kept across scene loads are listed too; inactive
		// objects and their children are skipped.
		foreach (GameObject go in Engine.AllObjects().Where(o => o.activeInHierarchy))
		{
			string name = go.name;
			foreach (UILabel label in go.GetComponents<UILabel>())
				output.WriteLine("label " + name + " \"" + label.text + "\"");
			foreach (UISprite sprite in go.GetComponents<UISprite>())
				output.WriteLine("sprite " + name + " " + sprite.spriteName);
			foreach (UIPopupList popup in go.GetComponents<UIPopupList>())
				output.WriteLine("popup " + name + " [" + string.Join(", ", popup.items) + "] = " + popup.value);
			foreach (Renderer renderer in go.GetComponents<Renderer>())
				output.WriteLine("renderer " + name + " " + go.transform.position + " " + (renderer.material.mainTexture == null ? "(none)" : renderer.material.mainTexture.name));
			foreach (Camera camera in go.GetComponents<Camera>())
				output.WriteLine("camera " + name + (camera.enabled ? " on" : " off") + " rect " + camera.rect + " size " + camera.orthographicSize);
			foreach (AudioSource sound in go.GetComponents<AudioSource>().Where(s => s.isPlaying))
				output.WriteLine("sound " + name + " playing");
			foreach (ParticleSystem particles in go.GetComponents<ParticleSystem>().Where(p => p.isPlaying))
				output.WriteLine("particles " + name + " playing");
		}
		// The banner counts as shown when any banner created so far is shown.
		output.WriteLine("banner " + (GoogleMobileAd.banners.Any(b => b.IsShown) ? "shown" : "hidden"));
	}
}
