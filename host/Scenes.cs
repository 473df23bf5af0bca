// The host example's scenes, built in code with the objects, names and wiring that the game's
// scripts look for (the scene files are not written).
using UnityEngine;

/// <summary>
/// Engine.Load calls Build with the scene name and awakes the root objects only afterwards, so
/// every field assigned here is already set when the game's Awake methods run. An unknown name logs
/// a line and leaves the scene empty.
/// </summary>
public static class Scenes
{
	public static void Build(string name)
	{
		switch (name)
		{
			case "PreLoading":
				Make("PreLoader").AddComponent<PreLoadingProcess>();
				break;
			case "MainGUI":
				MainGUI();
				break;
			case "level":
				Level();
				break;
			case "Tools":
				Tools();
				break;
			default:
				Debug.Log("no scene " + name);
				break;
		}
	}

	/// <summary>
	/// Parents by transform when a parent is given; an object made with active false also hides its
	/// children from show, which lists only objects active in the hierarchy.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name, active);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// The sprite name is the object's name, so show prints lines such as "sprite LoadingPanel
	/// LoadingPanel".
	/// </summary>
	static GameObject Sprite(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = Make(name, parent, active);
		go.AddComponent<UISprite>().spriteName = name;
		return go;
	}

	/// <summary>
	/// No BoxCollider is added, so Shell.Click always runs the callback of a button made here.
	/// </summary>
	static GameObject Button(string name, GameObject parent, EventDelegate.Callback onClick)
	{
		GameObject go = Sprite(name, parent);
		UIButton button = go.AddComponent<UIButton>();
		button.normalSprite = name;
		EventDelegate.Add(button.onClick, onClick);
		return go;
	}

	/// <summary>
	/// Text starts empty rather than unset, so show prints "" until a script writes it.
	/// </summary>
	static GameObject Label(string name, GameObject parent)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<UILabel>().text = "";
		return go;
	}

	/// <summary>
	/// Sounds are root objects and are never parented.
	/// </summary>
	static AudioSource Sound(string name)
	{
		return Make(name).AddComponent<AudioSource>();
	}

	static void MainGUI()
	{
		// The behaviour's references are filled in directly here, in place of the serialized
		// fields a scene file would set.
		MainGUIBehaviour main = Make("MainGUI").AddComponent<MainGUIBehaviour>();
		main.m_guiSkin = new GUISkin();
		main.m_guiLoadingPanel = Sprite("LoadingPanel");

		GameObject menu = Make("MainMenuPanel");
		main.m_guiPanelMainMenuPanel = menu;
		// Each button calls a method of the MainGUI behaviour through its onClick list, reached
		// from the shell with, for example, "click BtnEndless".
		Button("BtnEndless", menu, main.OnEndlessModeClick);
		Button("BtnLevelMode", menu, main.OnLevelModeClick);
		Button("BtnFacebook", menu, main.OnFacebookIconClick);
		Button("BtnTwitter", menu, main.OnTwitterIconClick);
		Button("BtnLeaderboard", menu, main.OnLeaderboardIconClick);
		Button("BtnAchievements", menu, main.OnAchievementsIconClick);

		GameObject levels = Make("LevelSelectionPanel");
		main.m_guiLevelSelectionPanel = levels;
		// There are ten level buttons: BtnLevelSelection1 loads level "0" and BtnLevelSelection10
		// loads "9". Unlike the menu buttons, each has a BoxCollider, so disabling that collider
		// makes Shell.Click ignore the button.
		for (int i = 1; i <= 10; i++)
		{
			GameObject level = Make("BtnLevelSelection" + i, levels);
			LevelselectionClick click = level.AddComponent<LevelselectionClick>();
			click.m_sLevelToLoad = (i - 1).ToString();
			EventDelegate.Add(level.AddComponent<UIButton>().onClick, click.OnLevelSelectionClick);
			// This sprite is left unnamed, while the three children below are named Star1 to
			// Star3.
			level.AddComponent<UISprite>();
			level.AddComponent<BoxCollider>();
			for (int star = 1; star <= 3; star++)
				Sprite("Star" + star, level);
		}

		main.m_guiTitleScreen = Sprite("TitleScreen");
		main.m_guiBackground = Sprite("Background");
		main.m_guiSoundButton = Button("BtnSound", null, main.OnSoundOnOffClick);
		// Both names are overwritten after Button set them to the object's name.
		main.m_guiSoundButton.GetComponent<UIButton>().normalSprite = "flatLight11";
		main.m_guiSoundButton.GetComponent<UISprite>().spriteName = "flatLight11";
		main.m_guiBackButton = Button("BtnBack", null, main.OnBackToMainMenuClick);
		// Inactive from the start, so show leaves it out until a script activates it.
		main.m_guiBackButton.SetActive(false);

		GameObject board = Make("LeaderboardPanel");
		main.m_guiLeadeboardPanel = board;
		main.m_guiFirstPlaceLabel = Label("FirstPlaceLabel", board);
		main.m_guiSecondPlaceLabel = Label("SecondPlaceLabel", board);
		main.m_guiThirdPlaceLabel = Label("ThirdPlaceLabel", board);
		main.m_guiMyPlaceLabel = Label("MyPlaceLabel", board);
		// Music plays from the moment the scene is built, before any frame.
		Sound("GameMusic").Play();
	}

	static void Level()
	{
		GamePlayManager game = Make("GamePlayManager").AddComponent<GamePlayManager>();
		game.m_GUISkin = new GUISkin();
		game.m_GUISkin_Small = new GUISkin();
		game.m_guiScoreAndLifeSkin = new GUISkin();

		// Prefab takes the enemy out of the scene list, so it gets no frames and show skips it; it
		// serves only as the template held in m_goPrefabsEnemy.
		GameObject enemy = Engine.Prefab(new GameObject("Enemy"));
		enemy.AddComponent<EnemyBehaviour>();
		enemy.AddComponent<Renderer>();
		game.m_goPrefabsEnemy = enemy;

		game.m_acPunchLeft = Sound("PunchLeft");
		game.m_acPunchCenter = Sound("PunchCenter");
		game.m_acPunchRight = Sound("PunchRight");
		game.m_acHittenPlayer = Sound("HittenPlayer");
		game.m_acLevelWin = Sound("LevelWin");
		game.m_acGameMusic = Sound("GameMusic");
		game.m_acGameplayMusic = Sound("GameplayMusic");

		// All four panels start inactive, and their buttons and labels with them, so show lists
		// none of these until a script activates the panel.
		game.m_guiLoadingPanel = Sprite("LoadingPanel", null, false);

		game.m_guiGameOverPanel = Sprite("GameOverPanel", null, false);
		Button("BtnGameOverMainMenu", game.m_guiGameOverPanel, game.OnMainMenuButtonClick);
		Button("BtnGameOverReplay", game.m_guiGameOverPanel, game.OnReplayLevelButtonClick);

		game.m_guiLevelCompletedPanel = Sprite("LevelCompletedPanel", null, false);
		game.m_guiPointsLabel = Label("PointsLabel", game.m_guiLevelCompletedPanel);
		Button("BtnMainMenu", game.m_guiLevelCompletedPanel, game.OnMainMenuButtonClick);
		Button("BtnNextLevel", game.m_guiLevelCompletedPanel, game.OnNextLevelButtonClick);
		Button("BtnReplay", game.m_guiLevelCompletedPanel, game.OnReplayLevelButtonClick);

		GameObject endless = Sprite("GameOverEndlessPanel", null, false);
		game.m_guiGameOverEndlessPanel = endless;
		game.m_guiYourPlaceLabel = Label("YourPlaceLabel", endless);
		game.m_guiFirstPlaceLabel = Label("FirstPlaceLabel", endless);
		game.m_guiSecondPlaceLabel = Label("SecondPlaceLabel", endless);
		game.m_guiThirdPlaceLabel = Label("ThirdPlaceLabel", endless);
		Button("BtnEndlessMainMenu", endless, game.OnMainMenuButtonClick);
		Button("BtnEndlessReplay", endless, game.OnReplayLevelButtonClick);
		Button("BtnEndlessLeaderboard", endless, game.OnLeaderboardIconClick);
		Button("BtnEndlessAchievements", endless, game.OnAchievementsIconClick);

		// Above the collision band 37..47, so a hit's distance falls in the rating bands.
		GameObject player = Make("PlayerPlane");
		player.transform.position = new Vector3(0, 58, 0);
		player.AddComponent<MainPlayerBehaviour>();
		player.AddComponent<Renderer>();
		// The stage background has only a Renderer, so show lists its position and texture.
		Make("StageBackGroundPlane").AddComponent<Renderer>();

		// show lists a particle object only while its system is playing.
		game.m_goLeftParticle = Make("LeftParticle");
		game.m_goLeftParticle.AddComponent<ParticleSystem>();
		game.m_goCenterParticle = Make("CenterParticle");
		game.m_goCenterParticle.AddComponent<ParticleSystem>();
		game.m_goRightParticle = Make("RightParticle");
		game.m_goRightParticle.AddComponent<ParticleSystem>();
	}

	static Camera MakeCamera(string name, Color background)
	{
		Camera camera = Make(name).AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		camera.backgroundColor = background;
		return camera;
	}

	/// <summary>
	/// Tools scene: a debug console, an FPS counter, a viewport camera, a screenshot maker, an
	/// activate button and a language popup, set up to be tried from the shell.
	/// </summary>
	static void Tools()
	{
		Make("Console").AddComponent<SimpleDebugConsole>();
		Make("FPS").AddComponent<SimpleFPSCounter>();

		Camera main = MakeCamera("Main Camera", new Color(0, 0, 0, 1));
		GameObject topLeft = Make("AnchorTopLeft");
		// The anchors span x from -2 to 2 and y from 3 down to -1, a 4 by 4 area handed to the
		// viewport camera, with the main camera as its source.
		topLeft.transform.position = new Vector3(-2, 3, 0);
		GameObject bottomRight = Make("AnchorBottomRight");
		bottomRight.transform.position = new Vector3(2, -1, 0);
		UIViewport viewport = MakeCamera("ViewportCamera", new Color(0, 0, 0, 1)).gameObject.AddComponent<UIViewport>();
		viewport.sourceCamera = main;
		viewport.topLeft = topLeft.transform;
		viewport.bottomRight = bottomRight.transform;

		// The back camera is opaque and the front one faint, so the merge shows.
		SimpleScreenShotMaker shots = Make("ScreenShots").AddComponent<SimpleScreenShotMaker>();
		shots.m_sPath = "";
		// "key S" in the shell presses this key for one frame and releases it on the next.
		shots.m_kKeyToPressToSave = KeyCode.S;
		shots.m_enEncodeType = SimpleScreenShotMaker.ENCODE_TYPE.PNG;
		// Both sizes keep the 9:16 ratio of the stub screen's 1080 by 1920.
		shots.m_vScreenResolutions = new[] { new Vector2(270, 480), new Vector2(540, 960) };
		shots.m_cCameras = new[] { MakeCamera("CameraBack", new Color(0.2f, 0.4f, 0.6f, 1)), MakeCamera("CameraFront", new Color(0.5f, 0, 0, 0.2f)) };

		// With no collider, "click BtnHideAnchor" always reaches its OnClick; its target is the
		// top-left anchor.
		UIButtonActivate hide = Make("BtnHideAnchor").AddComponent<UIButtonActivate>();
		hide.target = topLeft;
		hide.state = false;

		GameObject languages = Make("Languages");
		// The popup starts with no items; "select Languages NAME" sets its value and so runs its
		// onChange delegates.
		languages.AddComponent<UIPopupList>();
		languages.AddComponent<LanguageSelection>();
	}
}
