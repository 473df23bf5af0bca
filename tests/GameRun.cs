using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One start of the game, as a fresh process: the game's and the engine's static state
/// set back, a fresh PLAYERPREFS file, the settings given, and the host's shell driving it.</summary>
public class GameRun
{
	public readonly StringWriter Output = new StringWriter();
	public readonly Shell Shell;
	static readonly string Root = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
	public readonly string Dir = Directory.CreateDirectory(Path.Combine(Root, Guid.NewGuid().ToString("N"))).FullName;

	static GameRun()
	{
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(Root, true);
	}

	public GameRun(string scene = "PreLoading", string playData = null, string sdk = null, string signIn = null, string prefs = null)
	{
		Reset();
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Dir, "prefs.txt"));
		if (prefs != null)
			File.WriteAllText(Path.Combine(Dir, "prefs.txt"), prefs);
		Environment.SetEnvironmentVariable("ANDROID_SDK_INT", sdk);
		Environment.SetEnvironmentVariable("PLAY_SIGNIN", signIn);
		string data = null;
		if (playData != null)
			File.WriteAllText(data = Path.Combine(Dir, "play.txt"), playData);
		Environment.SetEnvironmentVariable("PLAY_DATA", data);
		Shell = new Shell(scene, Output);
	}

	public static void Reset()
	{
		foreach (Assembly a in new[] { typeof(GamePlayManager).Assembly, typeof(Engine).Assembly })
			foreach (Type t in a.GetTypes().Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<")))
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly)
						f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				// The field initialisers again: a type's static constructor, called as a plain method.
				if (t.TypeInitializer != null)
					unsafe { ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
			}
	}

	/// <summary>Runs the commands and gives what they printed.</summary>
	public string Do(params string[] commands)
	{
		int start = Output.ToString().Length;
		foreach (string c in commands)
			Shell.Do(c);
		return Output.ToString().Substring(start);
	}

	/// <summary>The menu after the logo phase.</summary>
	public static GameRun AtMenu(string playData = null, string prefs = null)
	{
		GameRun run = new GameRun(playData: playData, prefs: prefs);
		run.Do("wait 3.2");
		return run;
	}

	/// <summary>Level mode, then the level button (1 to 10).</summary>
	public static GameRun InLevel(int level, string prefs = null)
	{
		GameRun run = AtMenu(prefs: prefs);
		run.Do("click BtnLevelMode", "click BtnLevelSelection" + level, "wait 0.1");
		return run;
	}

	/// <summary>Saved progress with every level up to the given index unlocked.</summary>
	public static string Unlocked(int upTo)
	{
		return string.Join("\n", Enumerable.Range(0, 10).Select(i => "scorelevel_" + i + "=0\nlevel_" + i + "=" + (i <= upTo ? 0 : -1)));
	}

	/// <summary>Puts a finger down at (x, y) and keeps it there, or lifts it.</summary>
	public static void Finger(float x, float y, bool down)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		typeof(Input).GetField("held", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, down);
	}

	/// <summary>What one frame draws while a finger is down at (x, y); then it is lifted.</summary>
	public static string DrawnWhileHeld(float x, float y)
	{
		Finger(x, y, true);
		Engine.Frame();
		Finger(x, y, false);
		string drawn = string.Join("\n", Engine.LastFrameDrawn);
		Engine.Frame();
		return drawn;
	}

	/// <summary>The x of a tap in the lane's third of the screen.</summary>
	public static int LaneX(EnemyBehaviour.ENEMYPOSITION lane)
	{
		return new[] { 900, 180, 540 }[(int)lane];
	}

	public string Prefs()
	{
		return File.ReadAllText(Path.Combine(Dir, "prefs.txt"));
	}

	/// <summary>Plays as a player would, tapping the lane of each enemy that reaches the band,
	/// until the given text shows or the time runs out.</summary>
	public string Play(string until, float seconds = 300, bool miss = false)
	{
		int start = Output.ToString().Length;
		for (int frame = 0; frame < seconds * 60 && (until == null || !Output.ToString().Substring(start).Contains(until)); frame++)
		{
			MainPlayerBehaviour player = GameObject.Find("PlayerPlane")?.GetComponent<MainPlayerBehaviour>();
			EnemyBehaviour enemy = Engine.AllObjects().Select(go => go.GetComponent<EnemyBehaviour>())
				.Where(e => e != null && e.CurrentState == EnemyBehaviour.STATE.S_RUN && e.transform.position.y > 34 && e.transform.position.y < 47)
				.OrderByDescending(e => e.transform.position.y).FirstOrDefault();
			if (enemy != null && !miss)
			{
				int lane = (int)enemy.PositionType;
				MainPlayerBehaviour.PLAYERSTATUS[] attacks = { MainPlayerBehaviour.PLAYERSTATUS.PS_RIGHT_ATTACK, MainPlayerBehaviour.PLAYERSTATUS.PS_LEFT_ATTACK, MainPlayerBehaviour.PLAYERSTATUS.PS_FRONT_ATTACK };
				if (player.CurrentStatus != attacks[lane])
				{
					Do("tap " + LaneX(enemy.PositionType) + " 500");
					continue;
				}
			}
			Engine.Frame();
		}
		return Output.ToString().Substring(start);
	}
}
