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
	public readonly string Dir = Directory.CreateTempSubdirectory("game").FullName;

	public GameRun(string scene = "PreLoading", string playData = null, string sdk = null, string signIn = null)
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
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Dir, "prefs.txt"));
		Environment.SetEnvironmentVariable("ANDROID_SDK_INT", sdk);
		Environment.SetEnvironmentVariable("PLAY_SIGNIN", signIn);
		string data = null;
		if (playData != null)
			File.WriteAllText(data = Path.Combine(Dir, "play.txt"), playData);
		Environment.SetEnvironmentVariable("PLAY_DATA", data);
		Shell = new Shell(scene, Output);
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
	public static GameRun AtMenu(string playData = null)
	{
		GameRun run = new GameRun(playData: playData);
		run.Do("wait 3.2");
		return run;
	}

	public string Prefs()
	{
		return File.ReadAllText(Path.Combine(Dir, "prefs.txt"));
	}

	/// <summary>Plays as a player would, tapping the lane of each enemy that reaches the band,
	/// until the given text shows or the time runs out.</summary>
	public string Play(string until, int seconds = 200, bool miss = false)
	{
		int start = Output.ToString().Length;
		for (int frame = 0; frame < seconds * 60 && !Output.ToString().Substring(start).Contains(until); frame++)
		{
			MainPlayerBehaviour player = GameObject.Find("PlayerPlane")?.GetComponent<MainPlayerBehaviour>();
			EnemyBehaviour enemy = Engine.AllObjects().Select(go => go.GetComponent<EnemyBehaviour>())
				.FirstOrDefault(e => e != null && e.CurrentState == EnemyBehaviour.STATE.S_RUN && e.transform.position.y > 38 && e.transform.position.y < 46);
			if (enemy != null && !miss)
			{
				int lane = (int)enemy.PositionType;
				MainPlayerBehaviour.PLAYERSTATUS[] attacks = { MainPlayerBehaviour.PLAYERSTATUS.PS_RIGHT_ATTACK, MainPlayerBehaviour.PLAYERSTATUS.PS_LEFT_ATTACK, MainPlayerBehaviour.PLAYERSTATUS.PS_FRONT_ATTACK };
				if (player.CurrentStatus != attacks[lane])
				{
					Do("tap " + new[] { 900, 180, 540 }[lane] + " 500");
					continue;
				}
			}
			Engine.Frame();
		}
		return Output.ToString().Substring(start);
	}
}
