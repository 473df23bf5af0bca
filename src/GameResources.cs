/*
 * Gathers the game's textures, two long text strings and a few global settings into static fields
 * so that any script can read them directly without holding a reference. LoadResources fills them
 * in one pass. It first creates the per-level PlayerPrefs entries on a first run. It then loads
 * each texture field from a Resources path and finally sets the intro and outro strings. Until
 * LoadResources has run, the texture and string fields are null. A private flag makes every later
 * call return without reloading.
 */
using UnityEngine;

/// <summary>
/// Never instantiated for its state: every member is static, so the values live for the whole
/// application session and survive scene changes.
/// </summary>
public class GameResources 
{
	
	/// <summary>
	/// Starts at 0 and is never written here; other code sets and reads it, for example to pass a
	/// chosen level between scenes.
	/// </summary>
	public static int LevelToLoad;
	// game resources
	public static bool CanDrawButtonPezza;
	/// <summary>
	/// The only field with an explicit initializer; this class does not persist it, so each
	/// application start sees true until other code changes it.
	/// </summary>
	public static bool IsMusicOn = true;

	/// <summary>
	/// Ten level backgrounds, numbered 0 to 9 like the ten scorelevel_ and level_ keys created in
	/// LoadResources.
	/// </summary>
	public static Texture2D TextureBgLevel0;
	public static Texture2D TextureBgLevel1;
	public static Texture2D TextureBgLevel2;
	public static Texture2D TextureBgLevel3;
	public static Texture2D TextureBgLevel4;
	public static Texture2D TextureBgLevel5;
	public static Texture2D TextureBgLevel6;
	public static Texture2D TextureBgLevel7;
	public static Texture2D TextureBgLevel8;
	public static Texture2D TextureBgLevel9;
	
	/// <summary>
	/// Nine idle frames, 0 to 8, loaded from idle0 through idle8.
	/// </summary>
	public static Texture2D TextureProtIdle0;
	public static Texture2D TextureProtIdle1;
	public static Texture2D TextureProtIdle2;
	public static Texture2D TextureProtIdle3;
	public static Texture2D TextureProtIdle4;
	public static Texture2D TextureProtIdle5;
	public static Texture2D TextureProtIdle6;
	public static Texture2D TextureProtIdle7;
	public static Texture2D TextureProtIdle8;

	/// <summary>
	/// Twelve frames, 0 to 11, loaded from the prot_attack_front files, so the field suffix Center
	/// pairs with the asset suffix front.
	/// </summary>
	public static Texture2D TextureProtAttackingCenter0;
	public static Texture2D TextureProtAttackingCenter1;
	public static Texture2D TextureProtAttackingCenter2;
	public static Texture2D TextureProtAttackingCenter3;
	public static Texture2D TextureProtAttackingCenter4;
	public static Texture2D TextureProtAttackingCenter5;
	public static Texture2D TextureProtAttackingCenter6;
	public static Texture2D TextureProtAttackingCenter7;
	public static Texture2D TextureProtAttackingCenter8;
	public static Texture2D TextureProtAttackingCenter9;
	public static Texture2D TextureProtAttackingCenter10;
	public static Texture2D TextureProtAttackingCenter11;

	/// <summary>
	/// Twelve frames, 0 to 11.
	/// </summary>
	public static Texture2D TextureProtAttackingLeft0;
	public static Texture2D TextureProtAttackingLeft1;
	public static Texture2D TextureProtAttackingLeft2;
	public static Texture2D TextureProtAttackingLeft3;
	public static Texture2D TextureProtAttackingLeft4;
	public static Texture2D TextureProtAttackingLeft5;
	public static Texture2D TextureProtAttackingLeft6;
	public static Texture2D TextureProtAttackingLeft7;
	public static Texture2D TextureProtAttackingLeft8;
	public static Texture2D TextureProtAttackingLeft9;
	public static Texture2D TextureProtAttackingLeft10;
	public static Texture2D TextureProtAttackingLeft11;

	/// <summary>
	/// Eleven frames, 0 to 10, one fewer than the Center and Left sets. Code that steps through
	/// these fields by index has to stop at 10.
	/// </summary>
	public static Texture2D TextureProtAttackingRight0;
	public static Texture2D TextureProtAttackingRight1;
	public static Texture2D TextureProtAttackingRight2;
	public static Texture2D TextureProtAttackingRight3;
	public static Texture2D TextureProtAttackingRight4;
	public static Texture2D TextureProtAttackingRight5;
	public static Texture2D TextureProtAttackingRight6;
	public static Texture2D TextureProtAttackingRight7;
	public static Texture2D TextureProtAttackingRight8;
	public static Texture2D TextureProtAttackingRight9;
	public static Texture2D TextureProtAttackingRight10;

	/// <summary>
	/// Two frames, loaded from prot_dead_0 and prot_dead_1.
	/// </summary>
	public static Texture2D TextureProtDead0;
	public static Texture2D TextureProtDead1;

	/// <summary>
	/// Seven frames, 0 to 6, per direction. The Center and Right sets below have the same count.
	/// </summary>
	public static Texture2D TextureEnemyWalkLeft0;
	public static Texture2D TextureEnemyWalkLeft1;
	public static Texture2D TextureEnemyWalkLeft2;
	public static Texture2D TextureEnemyWalkLeft3;
	public static Texture2D TextureEnemyWalkLeft4;
	public static Texture2D TextureEnemyWalkLeft5;
	public static Texture2D TextureEnemyWalkLeft6;

	public static Texture2D TextureEnemyWalkCenter0;
	public static Texture2D TextureEnemyWalkCenter1;
	public static Texture2D TextureEnemyWalkCenter2;
	public static Texture2D TextureEnemyWalkCenter3;
	public static Texture2D TextureEnemyWalkCenter4;
	public static Texture2D TextureEnemyWalkCenter5;
	public static Texture2D TextureEnemyWalkCenter6;

	public static Texture2D TextureEnemyWalkRight0;
	public static Texture2D TextureEnemyWalkRight1;
	public static Texture2D TextureEnemyWalkRight2;
	public static Texture2D TextureEnemyWalkRight3;
	public static Texture2D TextureEnemyWalkRight4;
	public static Texture2D TextureEnemyWalkRight5;
	public static Texture2D TextureEnemyWalkRight6;

	/// <summary>
	/// A single still image for each direction instead of a frame sequence.
	/// </summary>
	public static Texture2D TextureEnemyDeadRight;
	public static Texture2D TextureEnemyDeadLeft;
	public static Texture2D TextureEnemyDeadCenter;
	
	/// <summary>
	/// Icons and interface images. Each of these fields is assigned in LoadResources, but not in
	/// declaration order.
	/// </summary>
	public static Texture2D TextureIconLevelChooseStarsTwo;
	public static Texture2D TextureIconTouchLeft;
	public static Texture2D TextureIconTouchCenter;
	public static Texture2D TextureIconTouchRight;
	public static Texture2D TextureIconFast;
	public static Texture2D TextureIconTooSlow;
	public static Texture2D TextureIconPerfect;
	public static Texture2D TextureGUIGameLogo;
	public static Texture2D TextureGUIStartToPlay;
	public static Texture2D TextureGUIIconLife;
	public static Texture2D TextureGUIIconStar;
	public static Texture2D TextureGUIFightIcon;

	/// <summary>
	/// Separate textures for the two sound states, so callers choose one, for example from
	/// IsMusicOn.
	/// </summary>
	public static Texture2D TextureGUISoundOn;
	public static Texture2D TextureGUISoundOff;
	public static Texture2D TextureGUILevelCompleted;
	public static Texture2D TextureGUILevelGameOver;
	public static Texture2D TextureGUIButtonLevelSelectionActive;
	public static Texture2D TextureGUIButtonLevelSelectionNotActive;
	public static Texture2D TextureGUIBtnMainMenu;
	public static Texture2D TextureGUIBtnReplay;
	public static Texture2D TextureGUIBtnNextLevel;
	public static Texture2D TextureGUIHighScore;
	public static Texture2D TextureGUIBgLevelCompleted;
	public static Texture2D TextureGUIMenuBackground;
	public static Texture2D TextureIntro;
	public static Texture2D TextureLogo;

	/// <summary>
	/// Plain strings set once in LoadResources and null before it runs. They keep the m_s prefix
	/// although they are public.
	/// </summary>
	public static string m_sIntroText;
	public static string m_sOutroText;


	/// <summary>
	/// Loaded like the other textures but declared after the strings.
	/// </summary>
	public static Texture2D TextureStudioLogo;
	public static Texture2D TextureFacebookLogo;
	public static Texture2D TextureStudioLogoMini;
	public static Texture2D TextureOption;
	public static Texture2D TextureShareScore;
	
	/// <summary>
	/// The only private field. It starts false and becomes true at the end of the first
	/// LoadResources call.
	/// </summary>
	static bool m_bAlreadyLoaded;

	/// <summary>
	/// Call this before any field here is read, typically at startup. It needs no arguments and
	/// returns nothing. Its effects are the populated static fields and, on a first run, new
	/// PlayerPrefs entries.
	/// </summary>
	public static void LoadResources()
	{

		// Everything below runs at most once per session that completes without an exception.
		// Later calls skip straight to setting the flag again.
		if (!m_bAlreadyLoaded)
		{
			// Only scorelevel_0 is tested as the first-run marker. On a fresh install it is
			// missing, so all twenty keys below are written. On later launches it exists, so the
			// whole block is skipped and saved values stay. If that one key exists but others do
			// not, the others are not created here.
			if (!PlayerPrefs.HasKey("scorelevel_0"))
			{
				// Each of the ten score entries, scorelevel_0 to scorelevel_9, starts at 0.
				PlayerPrefs.SetInt("scorelevel_0", 0);
				PlayerPrefs.SetInt("scorelevel_1", 0);
				PlayerPrefs.SetInt("scorelevel_2", 0);
				PlayerPrefs.SetInt("scorelevel_3", 0);
				PlayerPrefs.SetInt("scorelevel_4", 0);
				PlayerPrefs.SetInt("scorelevel_5", 0);
				PlayerPrefs.SetInt("scorelevel_6", 0);
				PlayerPrefs.SetInt("scorelevel_7", 0);
				PlayerPrefs.SetInt("scorelevel_8", 0);
				PlayerPrefs.SetInt("scorelevel_9", 0);

				// The level_ entries start at 0 for level 0 and -1 for levels 1 to 9. Only level 0
				// gets a value different from the rest.
				PlayerPrefs.SetInt("level_0", 0);
				PlayerPrefs.SetInt("level_1", -1);
				PlayerPrefs.SetInt("level_2", -1);
				PlayerPrefs.SetInt("level_3", -1);
				PlayerPrefs.SetInt("level_4", -1);
				PlayerPrefs.SetInt("level_5", -1);
				PlayerPrefs.SetInt("level_6", -1);
				PlayerPrefs.SetInt("level_7", -1);
				PlayerPrefs.SetInt("level_8", -1);
				PlayerPrefs.SetInt("level_9", -1);
				// Writes the new keys to storage now instead of leaving them until PlayerPrefs
				// saves on its own, so the first-run values persist even if the session ends
				// early.
				PlayerPrefs.Save();
			}
			
			

			// Resources.Load takes a path relative to a Resources folder, without the file
			// extension, and returns a plain Object. A missing asset gives null, which the cast
			// lets through, so the field stays null. An asset of another type makes the cast
			// throw. In that case the rest of the method does not run and the flag is not set.
			GameResources.TextureBgLevel0 = (Texture2D)Resources.Load("Textures/backgrounds/bg_0");
			GameResources.TextureBgLevel1 = (Texture2D)Resources.Load("Textures/backgrounds/bg_1");
			GameResources.TextureBgLevel2 = (Texture2D)Resources.Load("Textures/backgrounds/bg_2");
			GameResources.TextureBgLevel3 = (Texture2D)Resources.Load("Textures/backgrounds/bg_3");
			GameResources.TextureBgLevel4 = (Texture2D)Resources.Load("Textures/backgrounds/bg_4");
			GameResources.TextureBgLevel5 = (Texture2D)Resources.Load("Textures/backgrounds/bg_5");
			GameResources.TextureBgLevel6 = (Texture2D)Resources.Load("Textures/backgrounds/bg_6");
			GameResources.TextureBgLevel7 = (Texture2D)Resources.Load("Textures/backgrounds/bg_7");
			GameResources.TextureBgLevel8 = (Texture2D)Resources.Load("Textures/backgrounds/bg_8");
			GameResources.TextureBgLevel9 = (Texture2D)Resources.Load("Textures/backgrounds/bg_9");
			
			
			// protagonist
			GameResources.TextureProtIdle0 = (Texture2D)Resources.Load("Textures/Protagonist/idle0");
			// The idle frames follow the pattern idle plus index, with no separator, from 0 to 8.
			GameResources.TextureProtIdle1 = (Texture2D)Resources.Load("Textures/Protagonist/idle1");
			GameResources.TextureProtIdle2 = (Texture2D)Resources.Load("Textures/Protagonist/idle2");
			GameResources.TextureProtIdle3 = (Texture2D)Resources.Load("Textures/Protagonist/idle3");
			GameResources.TextureProtIdle4 = (Texture2D)Resources.Load("Textures/Protagonist/idle4");
			GameResources.TextureProtIdle5 = (Texture2D)Resources.Load("Textures/Protagonist/idle5");
			GameResources.TextureProtIdle6 = (Texture2D)Resources.Load("Textures/Protagonist/idle6");
			GameResources.TextureProtIdle7 = (Texture2D)Resources.Load("Textures/Protagonist/idle7");
			GameResources.TextureProtIdle8 = (Texture2D)Resources.Load("Textures/Protagonist/idle8");
			
			// Field index n maps to asset prot_attack_front plus n. For example,
			// TextureProtAttackingCenter10 reads prot_attack_front10.
			GameResources.TextureProtAttackingCenter0 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_front0");
			GameResources.TextureProtAttackingCenter1 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_front1");
			GameResources.TextureProtAttackingCenter2 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_front2");
			GameResources.TextureProtAttackingCenter3 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_front3");
			GameResources.TextureProtAttackingCenter4 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_front4");
			GameResources.TextureProtAttackingCenter5 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_front5");
			GameResources.TextureProtAttackingCenter6 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_front6");
			GameResources.TextureProtAttackingCenter7 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_front7");
			GameResources.TextureProtAttackingCenter8 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_front8");
			GameResources.TextureProtAttackingCenter9 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_front9");
			GameResources.TextureProtAttackingCenter10 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_front10");
			GameResources.TextureProtAttackingCenter11 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_front11");

			// Same numbering as the Center set, 0 to 11, with prot_attack_left names.
			GameResources.TextureProtAttackingLeft0 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_left0");
			GameResources.TextureProtAttackingLeft1 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_left1");
			GameResources.TextureProtAttackingLeft2 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_left2");
			GameResources.TextureProtAttackingLeft3 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_left3");
			GameResources.TextureProtAttackingLeft4 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_left4");
			GameResources.TextureProtAttackingLeft5 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_left5");
			GameResources.TextureProtAttackingLeft6 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_left6");
			GameResources.TextureProtAttackingLeft7 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_left7");
			GameResources.TextureProtAttackingLeft8 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_left8");
			GameResources.TextureProtAttackingLeft9 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_left9");
			GameResources.TextureProtAttackingLeft10 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_left10");
			GameResources.TextureProtAttackingLeft11 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_left11");

			// Stops at index 10, matching the eleven Right fields declared above.
			GameResources.TextureProtAttackingRight0 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_right0");
			GameResources.TextureProtAttackingRight1 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_right1");
			GameResources.TextureProtAttackingRight2 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_right2");
			GameResources.TextureProtAttackingRight3 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_right3");
			GameResources.TextureProtAttackingRight4 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_right4");
			GameResources.TextureProtAttackingRight5 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_right5");
			GameResources.TextureProtAttackingRight6 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_right6");
			GameResources.TextureProtAttackingRight7 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_right7");
			GameResources.TextureProtAttackingRight8 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_right8");
			GameResources.TextureProtAttackingRight9 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_right9");
			GameResources.TextureProtAttackingRight10 = (Texture2D)Resources.Load("Textures/Protagonist/prot_attack_right10");

			// Unlike the attack frames, these asset names put an underscore before the index.
			GameResources.TextureProtDead0 = (Texture2D)Resources.Load("Textures/Protagonist/prot_dead_0");
			GameResources.TextureProtDead1 = (Texture2D)Resources.Load("Textures/Protagonist/prot_dead_1");

			//enemy
			GameResources.TextureEnemyWalkLeft0 = (Texture2D)Resources.Load("Textures/Enemies/en_left_0");
			// Enemy frames use the pattern en_ plus direction plus underscore plus index, 0 to 6.
			// For example, TextureEnemyWalkLeft3 reads en_left_3.
			GameResources.TextureEnemyWalkLeft1 = (Texture2D)Resources.Load("Textures/Enemies/en_left_1");
			GameResources.TextureEnemyWalkLeft2 = (Texture2D)Resources.Load("Textures/Enemies/en_left_2");
			GameResources.TextureEnemyWalkLeft3 = (Texture2D)Resources.Load("Textures/Enemies/en_left_3");
			GameResources.TextureEnemyWalkLeft4 = (Texture2D)Resources.Load("Textures/Enemies/en_left_4");
			GameResources.TextureEnemyWalkLeft5 = (Texture2D)Resources.Load("Textures/Enemies/en_left_5");
			GameResources.TextureEnemyWalkLeft6 = (Texture2D)Resources.Load("Textures/Enemies/en_left_6");

			// The Center fields read en_center_ assets. The enemy files use center where the
			// protagonist attack files use front.
			GameResources.TextureEnemyWalkCenter0 = (Texture2D)Resources.Load("Textures/Enemies/en_center_0");
			GameResources.TextureEnemyWalkCenter1 = (Texture2D)Resources.Load("Textures/Enemies/en_center_1");
			GameResources.TextureEnemyWalkCenter2 = (Texture2D)Resources.Load("Textures/Enemies/en_center_2");
			GameResources.TextureEnemyWalkCenter3 = (Texture2D)Resources.Load("Textures/Enemies/en_center_3");
			GameResources.TextureEnemyWalkCenter4 = (Texture2D)Resources.Load("Textures/Enemies/en_center_4");
			GameResources.TextureEnemyWalkCenter5 = (Texture2D)Resources.Load("Textures/Enemies/en_center_5");
			GameResources.TextureEnemyWalkCenter6 = (Texture2D)Resources.Load("Textures/Enemies/en_center_6");
			
			// Seven right-walk frames, matching the left and center sets.
			GameResources.TextureEnemyWalkRight0 = (Texture2D)Resources.Load("Textures/Enemies/en_right_0");
			GameResources.TextureEnemyWalkRight1 = (Texture2D)Resources.Load("Textures/Enemies/en_right_1");
			GameResources.TextureEnemyWalkRight2 = (Texture2D)Resources.Load("Textures/Enemies/en_right_2");
			GameResources.TextureEnemyWalkRight3 = (Texture2D)Resources.Load("Textures/Enemies/en_right_3");
			GameResources.TextureEnemyWalkRight4 = (Texture2D)Resources.Load("Textures/Enemies/en_right_4");
			GameResources.TextureEnemyWalkRight5 = (Texture2D)Resources.Load("Textures/Enemies/en_right_5");
			GameResources.TextureEnemyWalkRight6 = (Texture2D)Resources.Load("Textures/Enemies/en_right_6");
			

			// The dead images use the direction name followed by _dead, with no index.
			GameResources.TextureEnemyDeadRight = (Texture2D)Resources.Load("Textures/Enemies/en_right_dead");
			GameResources.TextureEnemyDeadLeft = (Texture2D)Resources.Load("Textures/Enemies/en_left_dead");
			GameResources.TextureEnemyDeadCenter = (Texture2D)Resources.Load("Textures/Enemies/en_center_dead");


			
			// The only texture loaded from the Icons/level_choose folder.
			GameResources.TextureIconLevelChooseStarsTwo = (Texture2D)Resources.Load("Textures/Icons/level_choose/gui_lvl_stars_2");

			// Most of the icons below come from Textures/Icons/various. The exceptions are named
			// explicitly in their paths.
			GameResources.TextureGUIMenuBackground = (Texture2D)Resources.Load("Textures/Icons/various/gui_level_selection_bg");
			GameResources.TextureGUIIconLife = (Texture2D)Resources.Load("Textures/Icons/various/gui_life_icon");
			GameResources.TextureGUIIconStar = (Texture2D)Resources.Load("Textures/Icons/various/gui_star_icon");
			GameResources.TextureGUIFightIcon = (Texture2D)Resources.Load("Textures/Icons/various/gui_fight_icon");
			GameResources.TextureGUIButtonLevelSelectionActive = (Texture2D)Resources.Load("Textures/Icons/various/gui_level_selection_unlock");
			GameResources.TextureGUIButtonLevelSelectionNotActive = (Texture2D)Resources.Load("Textures/Icons/various/gui_level_selection_lock");
			GameResources.TextureIconFast = (Texture2D)Resources.Load("Textures/Icons/various/gui_point_fast");
			GameResources.TextureIconTooSlow = (Texture2D)Resources.Load("Textures/Icons/various/gui_point_tooslow");
			GameResources.TextureIconPerfect = (Texture2D)Resources.Load("Textures/Icons/various/gui_point_perfect");
			// This path goes under Textures/Gui/level_choose, not Icons, and uses a capital G in
			// Gui.
			GameResources.TextureGUIBgLevelCompleted = (Texture2D)Resources.Load("Textures/Gui/level_choose/gui_bg_level_completed");
			GameResources.TextureIconTouchLeft = (Texture2D)Resources.Load("Textures/Icons/various/gui_touch_feedback_left");
			GameResources.TextureIconTouchCenter = (Texture2D)Resources.Load("Textures/Icons/various/gui_touch_feedback_center");
			GameResources.TextureIconTouchRight = (Texture2D)Resources.Load("Textures/Icons/various/gui_touch_feedback_right");

			// The logo and play button come from the same various folder as the icons above.
			GameResources.TextureGUIGameLogo = (Texture2D)Resources.Load("Textures/Icons/various/gui_gamelogo");
			GameResources.TextureGUIStartToPlay = (Texture2D)Resources.Load("Textures/Icons/various/btn_play");
			
			// These paths use lowercase gui, while TextureLogo two lines below uses Gui. Each
			// string is passed to Resources.Load exactly as written.
			GameResources.TextureGUILevelCompleted = (Texture2D)Resources.Load("Textures/gui/gui_level_completed");
			GameResources.TextureGUILevelGameOver = (Texture2D)Resources.Load("Textures/gui/gui_level_gameover");
			// Each of these three button textures is loaded from its own asset under Textures/gui.
			GameResources.TextureGUIBtnMainMenu = (Texture2D)Resources.Load("Textures/gui/btn_main_menu");
			GameResources.TextureGUIBtnReplay= (Texture2D)Resources.Load("Textures/gui/btn_nextlevel");
			GameResources.TextureGUIBtnNextLevel = (Texture2D)Resources.Load("Textures/gui/btn_replay");
			// The only texture loaded from Textures/cutscenes.
			GameResources.TextureIntro = (Texture2D)Resources.Load("Textures/cutscenes/cs_intro");
			GameResources.TextureLogo = (Texture2D)Resources.Load("Textures/Gui/gui_logo");
			GameResources.TextureGUIHighScore = (Texture2D)Resources.Load("Textures/Icons/various/highscore");
			GameResources.TextureStudioLogo = (Texture2D)Resources.Load("Textures/studio_logo");

			// Both sound-state icons are loaded together, so either can be shown as soon as
			// loading finishes.
			GameResources.TextureGUISoundOn = (Texture2D)Resources.Load("Textures/Icons/various/gui_sound_on");
			GameResources.TextureGUISoundOff = (Texture2D)Resources.Load("Textures/Icons/various/gui_sound_off");
			GameResources.TextureFacebookLogo = (Texture2D)Resources.Load("Textures/gui/fb_icon");
			GameResources.TextureStudioLogoMini = (Texture2D)Resources.Load("Textures/gui/studio_logo_mini");
			// Loaded from an asset named gear under the various icons folder.
			GameResources.TextureOption = (Texture2D)Resources.Load("Textures/Icons/various/gear");	
			GameResources.TextureShareScore = (Texture2D)Resources.Load("Textures/gui/gui_share_score");

			// These are multi-line strings built with \n escapes, including runs of blank lines
			// before the closing prompt. They are set last, inside the guard, so they stay null
			// until the first load completes.
			m_sIntroText = "..In the year 20XX the ancient temple of the Golden Ninja Warriors was in danger. All its members were to be exterminated, but only one of them was able to resist the force and violence of Cobra Ninja Warriors. His name was John McJohn, a warrior with force and a pure soul. Only he can be able to defeat the empire of Cobra Ninja Warriors and save the world from evil.. \n\n\n\nTap To Skip..";
			// Assigned in the same guarded block as the intro text, so both strings become
			// available at the same time.
			m_sOutroText = "..Now John McJohn is a True Golden Ninja Warriors.. And the World is safe again.. \n\n Thanks For Playing \n\nGraphics by \n Pat Painter\n\nMusic by \n ComposerOne for the Intro \n ComposerTwo for the Gameplay\n\n\n www.gamemaker.example \n\n\n\n\n\nTap To Skip..";
		}
		// Set outside the if block, so a repeat call simply sets it to true again. It is reached
		// only if every load above succeeded. After an exception partway through, a later call
		// starts over, including the PlayerPrefs check.
		m_bAlreadyLoaded = true;
	}

	
}
