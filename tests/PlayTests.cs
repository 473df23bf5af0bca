/*
 * Each fact starts fresh GameRun instances, drives the game through the host's shell with wait,
 * click, tap, key and show, and asserts on the printed text. Some checks afterwards read engine
 * state: Engine.SceneName, StaticGameSettings flags, component fields and the prefs file. These
 * hold only because GameRun resets the static fields for each run. Play advances frames itself,
 * tapping each enemy's lane or, with miss set, letting enemies through, until a given text
 * appears.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>What the game does, played through the host as a player would.</summary>
public class PlayTests
{
	/// <summary>
	/// Play data for the host: the signed-in player and four scores on one board. The tests expect
	/// these back as the 1st to 4th menu places, and in the same order on the leaderboard.
	/// </summary>
	const string Board = "player Me\nscore YOUR_LEADERBOARD_ID Alice 900\nscore YOUR_LEADERBOARD_ID Bob 700\nscore YOUR_LEADERBOARD_ID Cy 500\nscore YOUR_LEADERBOARD_ID Me 100\n";

	/// <summary>
	/// Counts literal, non-overlapping matches; Regex.Escape keeps parts such as "[ad]" from acting
	/// as patterns.
	/// </summary>
	static int Count(string text, string part)
	{
		return Regex.Matches(text, Regex.Escape(part)).Count;
	}

	[Fact]
	public void StartUpSignsInAboveApiLevel16AndLoadsTheMenu()
	{
		// With no sdk set, the sign-in goes ahead. Each new GameRun resets the statics, so each
		// CanUseGooglePlayServices check reads its own run's result.
		GameRun run = new GameRun();
		Assert.Contains("signed in as", run.Do("wait 0.1"));
		Assert.Equal("MainGUI", Engine.SceneName);
		Assert.True(StaticGameSettings.CanUseGooglePlayServices);

		run = new GameRun(sdk: "16");
		Assert.DoesNotContain("signed in as", run.Do("wait 0.1"));
		Assert.Equal("MainGUI", Engine.SceneName);
		Assert.False(StaticGameSettings.CanUseGooglePlayServices);

		run = new GameRun(signIn: "fail");
		Assert.Contains("sign-in refused", run.Do("wait 0.1"));
		Assert.Equal("MainGUI", Engine.SceneName);
		Assert.False(StaticGameSettings.CanUseGooglePlayServices);
	}

	[Fact]
	public void MenuShowsTheLogoThenTheMenuWithTheLeaderboardPlaces()
	{
		GameRun run = new GameRun(playData: Board);
		string logo = run.Do("wait 1", "show");
		// At 1 s the logo label is mid-fade: alpha is printed with "0.##", so 0.5 matches while a
		// full 1 or a plain 0 would not.
		Assert.Matches("Label .* \"www.IxneVo.com\" a=0\\.[0-9]", logo);
		Assert.DoesNotContain("sprite BtnEndless", logo);

		// 1 s plus 2.2 s is the same 3.2 s that AtMenu waits before the menu shows.
		string menu = run.Do("wait 2.2", "show");
		foreach (string part in new[] { "sprite BtnEndless", "sprite TitleScreen", "sprite Background", "sprite BtnSound", "banner shown",
			"label FirstPlaceLabel \"1st 900 pts Alice\"", "label SecondPlaceLabel \"2nd 700 pts Bob\"",
			"label ThirdPlaceLabel \"3rd 500 pts Cy\"", "label MyPlaceLabel \"4th 100 pts Me\"" })
			Assert.Contains(part, menu);

		// With no play data the first place reads fail, and a refused sign-in reports the load
		// error as a dialog.
		Assert.Contains("label FirstPlaceLabel \"fail\"", GameRun.AtMenu().Do("show"));
		Assert.Contains("[dialog] Leader-Boards Loaded error:  not signed in", new GameRun(signIn: "fail").Do("wait 0.1"));
	}

	[Fact]
	public void LevelModeReplacesTheMenuAndBackRestoresIt()
	{
		GameRun run = GameRun.AtMenu();
		string levels = run.Do("click BtnLevelMode", "show");
		Assert.Contains("sprite BtnLevelSelection1 ", levels);
		Assert.Contains("sprite BtnBack", levels);
		Assert.DoesNotContain("sprite BtnEndless", levels);
		string menu = run.Do("click BtnBack", "show");
		Assert.Contains("sprite BtnEndless", menu);
		Assert.Contains("label MyPlaceLabel", menu);
		Assert.DoesNotContain("sprite BtnBack", menu);
	}

	[Fact]
	public void LevelSelectionShowsStarsAndLocksAndPlaysAnUnlockedLevel()
	{
		// Unlocked(1) leaves levels 0 and 1 open and sets 2 to 9 to -1. Setting level_0 to 2 gives
		// the first button two stars, checked through its Star children below.
		GameRun run = GameRun.AtMenu(prefs: GameRun.Unlocked(1).Replace("level_0=0", "level_0=2"));
		string shown = run.Do("click BtnLevelMode", "show");
		Assert.Contains("sprite BtnLevelSelection2 gui_level_selection_unlock", shown);
		Assert.Contains("sprite BtnLevelSelection3 gui_level_selection_lock", shown);
		Transform first = GameObject.Find("BtnLevelSelection1").transform;
		Assert.True(first.FindChild("Star2").gameObject.activeSelf);
		Assert.False(first.FindChild("Star3").gameObject.activeSelf);
		// Buttons are numbered from 1, so BtnLevelSelection3 is level 2, still locked, and its
		// click loads no scene; BtnLevelSelection2 loads level 1.
		Assert.DoesNotContain("[scene]", run.Do("click BtnLevelSelection3"));
		// A level unlocked after it was locked takes clicks again.
		LevelselectionClick third = GameObject.Find("BtnLevelSelection3").GetComponent<LevelselectionClick>();
		third.IsLevelPlayable = true;
		Assert.True(third.GetComponent<BoxCollider>().enabled);
		Assert.Contains("Level To Load: 1", run.Do("click BtnLevelSelection2", "wait 0.1"));
	}

	[Fact]
	public void SoundButtonStopsTheMusicAndTheGameFollows()
	{
		GameRun run = GameRun.AtMenu();
		string off = run.Do("click BtnSound", "show");
		Assert.Contains("sprite BtnSound flatLight13", off);
		Assert.DoesNotContain("sound GameMusic playing", off);
		// Level 1 opens with the intro, so the tap skips it before 10 s of play. The first Numbers
		// digit drawn must then be above 0, which shows that hits still score with the sound off.
		run.Do("click BtnLevelMode", "click BtnLevelSelection1", "wait 0.1", "tap 540 1000");
		Assert.DoesNotContain("sound", run.Play(null, 10) + run.Do("show"));
		Assert.True(int.Parse(Regex.Match(run.Do("show"), "Numbers/([0-9])").Groups[1].Value) > 0);

		run = GameRun.AtMenu();
		string on = run.Do("click BtnSound", "click BtnSound", "show");
		Assert.Contains("sprite BtnSound flatLight11", on);
		Assert.Contains("sound GameMusic playing", on);
	}

	[Fact]
	public void FacebookAndTwitterOpenTheGamesPages()
	{
		string opened = GameRun.AtMenu().Do("click BtnFacebook", "click BtnTwitter");
		Assert.Contains("[url] fb://page/100000000000001", opened);
		Assert.Contains("[url] twitter://user?user_id=1000000001", opened);
	}

	[Fact]
	public void LeaderboardsAndAchievementsOpenOnlyWhenServicesAreUsable()
	{
		string opened = GameRun.AtMenu(Board).Do("click BtnLeaderboard", "click BtnAchievements");
		Assert.Contains("YOUR_LEADERBOARD_ID: 1. Alice 900, 2. Bob 700, 3. Cy 500, 4. Me 100", opened);
		Assert.Contains("[google play] achievements unlocked", opened);

		GameRun old = new GameRun(sdk: "16");
		old.Do("wait 3.2");
		string closed = old.Do("click BtnLeaderboard", "click BtnAchievements");
		Assert.DoesNotContain("leaderboards:", closed);
		Assert.DoesNotContain("achievements unlocked", closed);
	}

	[Fact]
	public void BackOrHomeKeyQuitsInTheMenuAndInTheGame()
	{
		GameRun run = GameRun.AtMenu();
		Assert.Contains("[quit]", run.Do("key Escape"));
		// After the quit, the shell answers show with false.
		Assert.False(run.Shell.Do("show"));

		run = GameRun.InLevel(1);
		Assert.Contains("[quit]", run.Do("key Home"));
	}

	[Fact]
	public void PlayingALevelScoresHitsAndLosesALifeToAnEnemyThatGetsThrough()
	{
		GameRun run = GameRun.InLevel(2, GameRun.Unlocked(1));
		string hud = run.Do("wait 0.1", "show");
		Assert.Contains("Label [880,1880,200,40] \"Level 2\"", hud);
		Assert.Equal(3, Count(hud, "gui_life_icon"));
		Assert.Contains("gui_fight_icon", hud);
		// x 100 falls in the left third of the screen, where LaneX taps at 180.
		Assert.Contains("gui_touch_feedback_left", GameRun.DrawnWhileHeld(100, 500));

		string hit = "";
		// Up to 300 slices of 0.05 s, which is 3 frames each and 15 s in all, until one slice
		// prints a particle effect.
		for (int i = 0; i < 300 && !hit.Contains("particles"); i++)
			hit = run.Play(null, 0.05f) + run.Do("show");
		Assert.Contains("sound PunchCenter playing", hit);
		Assert.Contains("particles CenterParticle playing", hit);
		Assert.Matches("gui_point_(fast|tooslow|perfect)", hit);

		// With miss set, Play stops tapping, so an enemy gets through. The hit sends every enemy
		// back to S_REPOSITORY and leaves two of the three lives.
		Assert.Contains("Protagonista Colpito", run.Play("Protagonista Colpito", miss: true));
		string lost = run.Do("wait 0.1", "show");
		Assert.Equal(2, Count(lost, "gui_life_icon"));
		Assert.All(Engine.AllObjects().Select(go => go.GetComponent<EnemyBehaviour>()).Where(e => e != null),
			e => Assert.Equal(EnemyBehaviour.STATE.S_REPOSITORY, e.CurrentState));
		Assert.Contains("sound HittenPlayer playing", lost);
	}

	[Fact]
	public void CompletingALevelSavesStarsUnlocksTheNextAndSendsTheScore()
	{
		GameRun run = GameRun.InLevel(1);
		run.Do("tap 540 1000");
		string played = run.Play("prevStars");
		string shown = run.Do("wait 0.1", "show");
		// The shown points must match the submitted score and scorelevel_0. level_0=3 is three
		// stars, and level_1=0 is the next level unlocked.
		string points = Regex.Match(shown, "label PointsLabel \"([0-9]+)\"").Groups[1].Value;
		Assert.True(int.Parse(points) > 0);
		Assert.Contains("[google play] score " + points + " submitted to LEADERBOARD_LEVEL_1_ID", played);
		Assert.Contains("achievement unlocked ACHIEVEMENT_LEVEL_1_ID", played);
		Assert.Contains("[ad] interstitial shows", played);
		Assert.Contains("sound LevelWin playing", shown);
		Assert.DoesNotContain("sprite LoadingPanel", shown);
		string prefs = run.Prefs();
		Assert.Contains("scorelevel_0=" + points, prefs);
		Assert.Contains("level_0=3", prefs);
		Assert.Contains("level_1=0", prefs);
	}

	[Fact]
	public void LosingEveryLifeInLevelModeShowsGameOverAndAnInterstitial()
	{
		GameRun run = GameRun.InLevel(2, GameRun.Unlocked(1));
		string played = run.Play("[ad] interstitial", miss: true);
		// Each of the three lost lives prints the hit message once before the interstitial.
		Assert.Equal(3, Count(played, "Protagonista Colpito"));
		Assert.Contains("sprite GameOverPanel", run.Do("wait 0.1", "show"));
	}

	[Fact]
	public void EndlessModeHasOneLifeSpeedsUpAndSendsTheScoreToTheEndlessBoard()
	{
		GameRun run = GameRun.AtMenu();
		run.Do("click BtnEndless", "wait 0.1", "tap 540 1000");
		Assert.True(StaticGameSettings.EndlessMode);
		Assert.Equal(1, Count(run.Do("wait 0.1", "show"), "gui_life_icon"));
		// Speed must be 30 times 1.1 for each flow passed, with at least one flow. For example, 33
		// gives 1.0 and 36.3 gives 2.0, while 30 gives 0 and fails.
		float speed = Engine.AllObjects().Select(go => go.GetComponent<EnemyBehaviour>()).First(e => e != null && e.CurrentState == EnemyBehaviour.STATE.S_RUN).Velocity;
		double flows = System.Math.Log(speed / 30) / System.Math.Log(1.1);
		Assert.True(flows >= 0.99 && System.Math.Abs(flows - System.Math.Round(flows)) < 0.01, "30 x 1.1 a flow: " + speed);
		// First up to 20 s of tapped play, stopping early at a hit, then misses until the endless
		// board's id is printed.
		string over = run.Play("Colpito", 20) + run.Play("LEADERBOARD_ENDLESS_ID", miss: true) + run.Do("wait 0.1", "show");
		string points = Regex.Match(over, "label YourPlaceLabel \"([0-9]+) pts\"").Groups[1].Value;
		Assert.True(int.Parse(points) > 0);
		Assert.Contains("[google play] score " + points + " submitted to LEADERBOARD_ENDLESS_ID", over);
		Assert.Contains("LEADERBOARD_ENDLESS_ID: 1. Player " + points, run.Do("click BtnEndlessLeaderboard"));
	}

	[Fact]
	public void LevelEndButtonsGoToTheMenuTheNextLevelOrAReplay()
	{
		GameRun run = GameRun.InLevel(1);
		run.Do("tap 540 1000");
		run.Play("prevStars");
		// Replay reloads level index 0, whose intro needs the tap again; after BtnNextLevel, index
		// 1 is played with no tap.
		Assert.Contains("Level To Load: 0", run.Do("click BtnReplay", "wait 0.1"));
		run.Do("tap 540 1000");
		run.Play("prevStars");
		Assert.Contains("Level To Load: 1", run.Do("click BtnNextLevel", "wait 0.1"));
		run.Play("prevStars");
		Assert.Contains("[scene] MainGUI", run.Do("click BtnMainMenu"));
	}

	[Fact]
	public void TheFirstLevelOpensWithTheIntroThatATapSkips()
	{
		GameRun run = GameRun.InLevel(1);
		string intro = run.Do("show");
		Assert.Contains("cs_intro", intro);
		Assert.Contains("the ancient temple", intro);
		Assert.Contains("sound GameMusic playing", intro);
		string skipped = run.Do("tap 540 1000", "show");
		Assert.DoesNotContain("cs_intro", skipped);
		Assert.Contains("sound GameplayMusic playing", skipped);
		Assert.DoesNotContain("sound GameMusic playing", skipped);
	}

	[Fact]
	public void NextLevelAfterTheLastLevelShowsTheCreditsAndATapReturnsToTheMenu()
	{
		GameRun run = GameRun.InLevel(10, GameRun.Unlocked(9));
		run.Play("prevStars");
		string credits = run.Do("click BtnNextLevel", "wait 1", "show");
		Assert.Contains("Thanks For Playing", credits);
		Assert.Contains("cs_intro", credits);
		Assert.Contains("[scene] MainGUI", run.Do("tap 540 1000"));
		// Unlocked writes only level_0 to level_9, so any level_10 key would come from the game.
		Assert.DoesNotContain("level_10", run.Prefs());
	}

	[Fact]
	public void CompletingTheNinthLevelSendsTheScoreToItsOwnLeaderboard()
	{
		GameRun run = GameRun.InLevel(9, GameRun.Unlocked(8));
		Assert.Contains("submitted to LEADERBOARD_LEVEL_9_ID", run.Play("prevStars"));
	}

	[Fact]
	public async System.Threading.Tasks.Task SaveScoreSendsTheEscapedScoreAndNameToTheScoreboard()
	{
		// Port 0 gets a free loopback port. With http_proxy pointing there, the request line
		// carries the full URL, which the assert compares whole.
		TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
		proxy.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
		try
		{
			// A space is sent as + and & as %26, and a null name is sent as an empty name=.
			foreach ((string name, string sent) in new[] { ("Jo & Ann", "name=Jo+%26+Ann"), (null, "name=") })
			{
				RemoteConnection.SaveScore("120", name);
				using TcpClient client = await proxy.AcceptTcpClientAsync().WaitAsync(TimeSpan.FromSeconds(10));
				string request = new StreamReader(client.GetStream()).ReadLine();
				// The reply goes out before the assert, so the game's request completes even when
				// the line differs.
				client.GetStream().Write("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n"u8);
				Assert.Equal("GET http://www.scoreboard.example/nks/save_data.php?score=120&" + sent + " HTTP/1.1", request);
			}
		}
		finally
		{
			// http_proxy is process-wide, so it is cleared even when an assert fails.
			Environment.SetEnvironmentVariable("http_proxy", null);
			proxy.Stop();
		}
	}
}
