/*
 * Checks the game's play rules through its own classes: level and endless flow tables,
 * screen-third touch tests, sprite animation, player and enemy states, and the GUI boxes. Most
 * tests start from Empty, which builds a GameRun, loads resources and number digits, and can hang
 * a render callback on a Drawer so the GUI code runs inside OnGUI. Tests then drive time and input
 * with GameRun.Do scripts such as "wait", "tap" and "show", or step one frame at a time with
 * Engine.Frame. They assert on component state or on the text of drawn calls that "show" returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Runs a test's GUI code in OnGUI, as the game's scripts run theirs.</summary>
public class Drawer : MonoBehaviour
{
	public Action Draw;
	/// <summary>
	/// Unity accepts GUI calls only during OnGUI, so every test that checks drawn widgets routes
	/// its render code through here.
	/// </summary>
	void OnGUI() { Draw(); }
}

/// <summary>The rules play rests on, through the game's own classes.</summary>
public class RulesTests
{
	/// <summary>
	/// Each GUI test passes its own render call, so the same helper serves the score box, level
	/// selector, level-end box and little menu.
	/// </summary>
	static GameRun Empty(Action draw = null)
	{
		GameRun run = new GameRun("empty");
		GameResources.LoadResources();
		GUINumber.Init();
		if (draw != null)
			new GameObject("drawer").AddComponent<Drawer>().Draw = draw;
		return run;
	}

	[Fact]
	public void LevelFlowsComeInOrderAndEndlessFlowsGrow()
	{
		GameRun.Reset();
		EnemiesPathDescriptor.SetLevel(0);
		EnemiesPathDescriptor.Init();
		for (int i = 0; i < 9; i++)
		{
			Assert.False(EnemiesPathDescriptor.IsLevelEnded());
			// Level 0 hands out flows with ids 0 to 8 in order, and the level counts as ended only
			// after the ninth.
			Assert.Equal(i, EnemiesPathDescriptor.GetNextFlow(false).FlowCountId);
		}
		Assert.True(EnemiesPathDescriptor.IsLevelEnded());
		// Each flow holds its own blocks.
		foreach ((int level, int[] sizes) in new[] { (2, new[] { 3, 1, 1, 1, 3, 3, 7, 3, 7 }), (4, new[] { 1, 1, 3, 6, 1, 6, 6, 4, 2 }), (5, new[] { 8, 8, 8, 5, 8, 8, 8, 8, 1 }) })
		{
			EnemiesPathDescriptor.SetLevel(level);
			// Each number is the block count of one flow in that level's table, in table order.
			Assert.Equal(sizes, EnemiesPathDescriptor.CurrentLevel.Flows.Cast<Flow>().Select(f => f.PathOwner.Count));
		}

		// A one-lane block counts one, a two-lane block two; every such block comes up, and a flow
		// may end on a two-lane one. A new run starts again from three.
		Func<Flow, EnemiesPathDescriptor.BLOCKTYPE[]> blocks = f => f.PathOwner.Cast<EnemiesPathDescriptor.BLOCKTYPE>().ToArray();
		// Blocks up to BT_CENTER weigh 1 and later ones 2, so a flow of two single blocks and one
		// double block weighs 4.
		Func<EnemiesPathDescriptor.BLOCKTYPE[], int> weight = f => f.Sum(b => b <= EnemiesPathDescriptor.BLOCKTYPE.BT_CENTER ? 1 : 2);
		// Passing true draws endless flows, which this test expects to keep coming past the
		// nine-flow level end.
		EnemiesPathDescriptor.BLOCKTYPE[][] flows = Enumerable.Range(0, 60).Select(i => blocks(EnemiesPathDescriptor.GetNextFlow(true))).ToArray();
		// Each pair is (how many flows, weight): 6 flows of 3, then 5 of 4 and so on, ending with
		// 19 of 10, which adds up to all 60 drawn flows.
		Assert.Equal(new[] { (6, 3), (5, 4), (5, 5), (5, 6), (5, 7), (10, 8), (5, 9), (19, 10) }.SelectMany(p => Enumerable.Repeat(p.Item2, p.Item1)), flows.Select(weight));
		// Across the 60 flows every block value from 1 to 9 shows up at least once.
		Assert.Equal(Enumerable.Range(1, 9), flows.SelectMany(f => f).Select(b => (int)b).Distinct().OrderBy(b => b));
		Assert.Contains(flows, f => f.Last() > EnemiesPathDescriptor.BLOCKTYPE.BT_CENTER);
		EnemiesPathDescriptor.SetLevel(0);
		Assert.Equal(3, weight(blocks(EnemiesPathDescriptor.GetNextFlow(true))));
	}

	[Fact]
	public void UtilsPlaceSlotsAndTellTheThirdATouchIsIn()
	{
		Assert.Equal(130f, Utils.GetXRelativePosition(new Rect(0, 0, 300, 100), 40, 3, 2));
		Assert.Equal(1440f, Utils.GetYPosition(Utils.SCREEN_POSITION.SP_MIDDLE_DOWN));
		// On the 1080-wide screen the thirds split at 360 and 720, so 359, 361 and 721 each fall
		// in one third.
		Assert.True(Utils.IsTouchingLeftScreen(359));
		Assert.True(Utils.IsTouchingCenterScreen(361));
		Assert.True(Utils.IsTouchingRightScreen(721));
		// A touch exactly on a split counts for no third.
		foreach (float edge in new[] { 360f, 720f })
			Assert.False(Utils.IsTouchingLeftScreen(edge) || Utils.IsTouchingCenterScreen(edge) || Utils.IsTouchingRightScreen(edge));
	}

	[Fact]
	public void LoopingSheetsWrapAndOthersKeepTheirLastFrame()
	{
		Empty();
		GameObject go = new GameObject("anim");
		go.AddComponent<Renderer>();
		AnimationSheet sheet = new AnimationSheet("s");
		foreach (string name in new[] { "t0", "t1", "t2" })
			sheet.AddTextureToAnimation(new Texture2D(1, 1) { name = name });
		AnimationSpriteManager manager = new AnimationSpriteManager(go);
		List<string> seen = new List<string>();
		// The third argument turns looping on, and 40 frames is longer than the 0.3 duration.
		manager.SetAnimation(sheet, 0.3f, true);
		for (int i = 0; i < 40; i++)
		{
			Engine.Frame();
			manager.UpdateAnimation();
			seen.Add(go.GetComponent<Renderer>().material.mainTexture.name);
		}
		// A t0 that shows up after t2 proves the sheet went back to its first frame.
		Assert.True(seen.IndexOf("t2") < seen.LastIndexOf("t0"));
		Assert.False(manager.IsAnimationEnded);

		// With looping off the sheet must stop on its last texture and report itself ended.
		manager.SetAnimation(sheet, 0.3f, false);
		for (int i = 0; i < 40; i++)
		{
			Engine.Frame();
			manager.UpdateAnimation();
		}
		Assert.Equal("t2", go.GetComponent<Renderer>().material.mainTexture.name);
		Assert.True(manager.IsAnimationEnded);
	}

	[Fact]
	public void PlayerAttacksTheTappedThirdOncePerTouchOutsideTheCoolDown()
	{
		GameRun run = Empty();
		GameObject go = new GameObject("PlayerPlane");
		go.AddComponent<Renderer>();
		MainPlayerBehaviour player = go.AddComponent<MainPlayerBehaviour>();
		// The short wait lets the player start before the tap; x 100 lies in the left third.
		run.Do("wait 0.1", "tap 100 500");
		Assert.Equal(MainPlayerBehaviour.PLAYERSTATUS.PS_LEFT_ATTACK, player.CurrentStatus);
		// A right-third tap this soon falls inside the cool-down and leaves the left attack in
		// place.
		run.Do("tap 900 500");
		Assert.Equal(MainPlayerBehaviour.PLAYERSTATUS.PS_LEFT_ATTACK, player.CurrentStatus);
		run.Do("wait 1");
		Assert.Equal(MainPlayerBehaviour.PLAYERSTATUS.PS_IDLE, player.CurrentStatus);
		run.Do("tap 540 500");
		Assert.Equal(MainPlayerBehaviour.PLAYERSTATUS.PS_FRONT_ATTACK, player.CurrentStatus);
		run.Do("wait 1", "tap 900 500");
		Assert.Equal(MainPlayerBehaviour.PLAYERSTATUS.PS_RIGHT_ATTACK, player.CurrentStatus);

		// A finger held down attacks once.
		run.Do("wait 1");
		// The finger goes down and stays down, so the next frame sees one touch that never lifts.
		GameRun.Finger(100, 500, true);
		Engine.Frame();
		Assert.Equal(MainPlayerBehaviour.PLAYERSTATUS.PS_LEFT_ATTACK, player.CurrentStatus);
		// A second of holding the same finger brings the player back to idle, without a second
		// attack.
		run.Do("wait 1");
		GameRun.Finger(100, 500, false);
		Assert.Equal(MainPlayerBehaviour.PLAYERSTATUS.PS_IDLE, player.CurrentStatus);

		// While the player is in the hit state, taps start no attack.
		player.CurrentStatus = MainPlayerBehaviour.PLAYERSTATUS.PS_HITTED;
		run.Do("tap 100 500");
		Assert.Equal(MainPlayerBehaviour.PLAYERSTATUS.PS_HITTED, player.CurrentStatus);
	}

	[Fact]
	public void EnemiesRunUpTheirLaneAndAHitOneFliesBackAndEndsAtItsStart()
	{
		GameRun run = Empty();
		GameObject go = new GameObject("enemy");
		go.AddComponent<Renderer>();
		EnemyBehaviour enemy = go.AddComponent<EnemyBehaviour>();
		enemy.CurrentState = EnemyBehaviour.STATE.S_RUN;
		enemy.Velocity = 30;
		enemy.StartPosition = new Vector3(0, -100, 0);
		enemy.PositionType = EnemyBehaviour.ENEMYPOSITION.EP_LEFT;
		// After one second at velocity 30, y rises from -100 to -70.
		run.Do("wait 1");
		// A left-lane enemy sits at x -28.5 and a right-lane one at +28.5 by the same y.
		Assert.Equal(-70f, go.transform.position.y, 1);
		Assert.Equal(-28.5f, go.transform.position.x, 1);
		enemy.PositionType = EnemyBehaviour.ENEMYPOSITION.EP_RIGHT;
		run.Do("wait 1");
		Assert.Equal(28.5f, go.transform.position.x, 1);

		// Once hit, the enemy moves back down, more than 10 units in a quarter second.
		enemy.CurrentState = EnemyBehaviour.STATE.S_HIT;
		float y = go.transform.position.y;
		run.Do("wait 0.25");
		Assert.True(go.transform.position.y < y - 10);
		// After 0.75 s in all, the hit enemy reads as destroyed and sits at the pinned position.
		run.Do("wait 0.5");
		Assert.Equal(EnemyBehaviour.STATE.S_DESTROYED, enemy.CurrentState);
		Assert.Equal(new Vector3(30, -100, 0), go.transform.position);
	}

	[Fact]
	public void ScoreBoxShowsTheRatingForASecondThenTheScoresDigits()
	{
		ScoreDisplayGUI score = null;
		GameRun run = Empty(() => score.Render());
		score = new ScoreDisplayGUI();
		score.CurrentScore = 305;
		score.DisplayMessage(ScoreDisplayGUI.POINTTYPE.PT_PERFECT);
		// Half a second after DisplayMessage, only the rating image is drawn, and no digits.
		string rating = run.Do("wait 0.5", "show");
		Assert.Contains("gui_point_perfect", rating);
		Assert.DoesNotContain("Numbers/", rating);
		string digits = run.Do("wait 0.6", "show");
		Assert.DoesNotContain("gui_point_perfect", digits);
		// The digits 3, 0 and 5 of 305 are drawn left to right, 98 wide at 98-unit steps: 648,
		// 746, 844.
		Assert.Matches("\\[648,3,98,98\\] Textures/Numbers/3 .*\\n.*\\[746,3,98,98\\] Textures/Numbers/0 .*\\n.*\\[844,3,98,98\\] Textures/Numbers/5 ", digits);
	}

	[Fact]
	public void HitsRateByTheirDistanceFromThePlayer()
	{
		GameRun run = GameRun.InLevel(1);
		run.Do("tap 540 1000");
		// The player stands at y 58: distances 14, 15.8 and 18.
		foreach ((float y, string rating) in new[] { (44f, "tooslow"), (42.2f, "perfect"), (40f, "fast") })
		{
			EnemyBehaviour enemy = null;
			// Up to 600 frames are stepped until the level spawns an enemy that is running.
			for (int i = 0; i < 600 && enemy == null; i++)
			{
				Engine.Frame();
				enemy = Engine.AllObjects().Select(go => go.GetComponent<EnemyBehaviour>()).FirstOrDefault(e => e != null && e.CurrentState == EnemyBehaviour.STATE.S_RUN);
			}
			// Freezing the enemy and pinning its y fixes its distance from the player for the tap.
			enemy.Velocity = 0;
			enemy.m_vCurrentPosition.y = y;
			// The tap lands in the enemy's own lane, at the x that GameRun.LaneX gives for its
			// position.
			run.Do("wait 0.5", "tap " + GameRun.LaneX(enemy.PositionType) + " 500");
			string shown = run.Do("show");
			Assert.Contains("gui_point_" + rating, shown);
		}
	}

	[Fact]
	public void LevelSelectorLaysLevelsInAGridAndReportsTheTappedActiveOne()
	{
		LevelSelectorGUI selector = new LevelSelectorGUI(4, 3);
		GameRun run = Empty(() => selector.Render());
		foreach (string level in new[] { "1", "2", "3" })
			selector.AddNewLevel(level, true, 3, 100);
		selector.AddNewLevel("4", false, 0, 0);
		string drawn = run.Do("wait 0.1", "show");
		// The third level sits at x 765 in the top row, and the locked fourth one wraps to x 45 in
		// the next row.
		Assert.Contains("DrawTexture [765,105,270,270] Textures/Icons/various/gui_level_selection_unlock", drawn);
		Assert.Contains("DrawTexture [45,585,270,270] Textures/Icons/various/gui_level_selection_lock", drawn);
		// Tap y counts from the bottom, so 1200 is GUI y 720, inside the locked level's 585 to 855
		// band, and nothing is selected.
		run.Do("tap 180 1200");
		Assert.Equal(-1, selector.LevelSelected);
		Assert.False(selector.ButtonClicked);
		// Tap 900, 1680 is GUI point (900, 240), inside the third level's box, so index 2 is
		// reported.
		run.Do("tap 900 1680");
		Assert.Equal(2, selector.LevelSelected);
		Assert.True(selector.ButtonClicked);
	}

	[Fact]
	public void LevelEndBoxDrawsItsStarsAndReportsEachButton()
	{
		GUILevelEnd box = new GUILevelEnd();
		bool active = true;
		GameRun run = Empty(() => box.DrawLevelCompletedBox(2, 150, false, active));
		// The first argument of 2 yields two drawn stars.
		Assert.Equal(2, Regex.Matches(run.Do("wait 0.1", "show"), "gui_star_icon").Count);
		foreach ((int x, GUILevelEnd.BUTTON_PRESSED button) in new[] { (180, GUILevelEnd.BUTTON_PRESSED.BTN_MAINMENU), (540, GUILevelEnd.BUTTON_PRESSED.BTN_NEXTLEVEL), (900, GUILevelEnd.BUTTON_PRESSED.BTN_REPLAY) })
		{
			// Tap y 240 is GUI y 1680, the button row; x 180, 540 and 900 pick the left, middle
			// and right buttons.
			run.Do("tap " + x + " 240");
			Assert.Equal(button, box.CurrentButtonPressed);
		}
		// With the box inactive it shows the loading label and no buttons.
		active = false;
		string loading = run.Do("wait 0.1", "show");
		Assert.Contains("Label [738,1392,324,576] \"Loading... \"", loading);
		Assert.DoesNotContain("gui Button", loading);
	}

	[Fact]
	public void LittleMenuOpensOnItsButtonReportsTheTappedOneAndSwapsAnImage()
	{
		LittleMenuDrawer menu = new LittleMenuDrawer(new Rect(10, 10, 100, 100), new Texture2D(1, 1) { name = "main" }, LittleMenuDrawer.DIRECTION.D_RIGHT);
		string pressed = null;
		GameRun run = Empty(() =>
		{
			menu.Update();
			// Only non-empty values are kept, so pressed holds the last button the menu reported
			// during a GUI pass.
			if (!string.IsNullOrEmpty(menu.CurrentButtonPressed))
				pressed = menu.CurrentButtonPressed;
		});
		menu.AddButton(new Texture2D(1, 1) { name = "sound" }, "sound_logo");
		menu.AddButton(new Texture2D(1, 1) { name = "fb" }, "fb");
		// Closed, the menu draws only its main button.
		Assert.DoesNotContain("sound", run.Do("wait 0.1", "show"));
		// Tap 60, 1860 is GUI (60, 60), inside the main button, which opens the menu: the second
		// added button sits at x 214.
		Assert.Contains("Button [214,10,90,90] fb", run.Do("tap 60 1860", "show"));
		run.Do("tap 150 1860");
		Assert.Equal("sound_logo", pressed);
		run.Do("tap 260 1860");
		Assert.Equal("fb", pressed);
		menu.ChangeTextureButton(new Texture2D(1, 1) { name = "off" }, "sound_logo");
		// The swapped texture keeps its slot at x 112, one 102-unit step from the main button at
		// 10.
		Assert.Contains("Button [112,10,90,90] off", run.Do("wait 0.1", "show"));
		// Each further button takes the next slot the main button's size away.
		foreach ((LittleMenuDrawer.DIRECTION direction, string second) in new[] { (LittleMenuDrawer.DIRECTION.D_LEFT, "296,500"), (LittleMenuDrawer.DIRECTION.D_DOWN, "500,704"), (LittleMenuDrawer.DIRECTION.D_UP, "500,296") })
		{
			menu = new LittleMenuDrawer(new Rect(500, 500, 100, 100), new Texture2D(1, 1) { name = "main" }, direction);
			menu.AddButton(new Texture2D(1, 1) { name = "a" }, "a");
			menu.AddButton(new Texture2D(1, 1) { name = "b" }, "b");
			// Each tap opens the menu from its main button at (500, 500); the second button lies
			// two 102-unit steps away, at 296 or 704 on the moved axis.
			Assert.Contains("Button [" + second + ",90,90] b", run.Do("tap 550 1370", "show"));
		}
	}
}
