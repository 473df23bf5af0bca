/*
 * Drives the main menu scene. It switches NGUI panels between the logo, the main menu and level
 * selection, and fades in an IMGUI label during the logo phase. Start hides the panels and loads
 * shared resources, then enters the logo state, arming the logo timer only on the first load in
 * the running app. It then sets up the level buttons from PlayerPrefs and asks Google Play for
 * leaderboards and scores. Both response handlers unsubscribe themselves and fill the same
 * top-three and own-rank labels, so the last response to arrive decides their text. Update ends
 * the logo phase once the timer passes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;



public class MainGUIBehaviour : MonoBehaviour
{
    enum GUI_STATE
    {
        S_MAINMENU,
        S_LEVELSELECTION,
        S_LOGO,
    }

    private GUI_STATE m_enCurrentState;
    /// <summary>
    /// The setter runs the new state's init code before storing the value. S_LOGO has no init, so
    /// setting it only changes the stored state, and setting S_MAINMENU again reruns its init.
    /// </summary>
    GUI_STATE CurrentState
    {
        get
        {
            return this.m_enCurrentState;
        }
        set
        {
            switch (value)
            {
                case MainGUIBehaviour.GUI_STATE.S_MAINMENU:
                    {
                        InitMainMenuState();
                       
                        break;
                    }

                case MainGUIBehaviour.GUI_STATE.S_LEVELSELECTION:
                    {
                        InitLevelSelectionState();
                        break;
                    }
            }

            m_enCurrentState = value;
        }
    }

    Rect m_rBackground = new Rect(0, 0, Screen.width, Screen.height);
    /// <summary>
    /// Seconds the logo phase lasts the first time it is shown.
    /// </summary>
    float m_fLogoDuration = 3.0f;

    public GameObject m_guiPanelMainMenuPanel;
    public GameObject m_guiLevelSelectionPanel;
    public GameObject m_guiTitleScreen;
	public GameObject m_guiLoadingPanel;
    public GameObject m_guiBackground;
    public GameObject m_guiSoundButton;
    public GameObject m_guiBackButton;
    public GameObject m_guiLeadeboardPanel;

    public GameObject m_guiFirstPlaceLabel;
    public GameObject m_guiSecondPlaceLabel;
    public GameObject m_guiThirdPlaceLabel;
    public GameObject m_guiMyPlaceLabel;

    public GUISkin m_guiSkin;

    /// <summary>
    /// Time.time at which the logo phase ends. It stays 0 on later scene loads, so Update leaves
    /// the logo on the first frame.
    /// </summary>
    float m_fLogoTime ;
    bool m_bIsLoading = false;

    private LittleMenuDrawer m_lmdOptions;
    private LittleMenuDrawer m_lmdSocials;




    bool ScoresLoaded;
	private GPLeaderBoard loadedLeaderBoard;



    /// <summary>
    /// Alpha of the logo label, raised from 0 to 1 in OnGUI.
    /// </summary>
    private float m_rgbValue = 0.0f;
    private float m_fInterParam = 0.0f;



    /// <summary>
    /// Static, so it survives scene reloads and the logo delay happens once per app run.
    /// </summary>
    private static bool m_bAlreadyShowed = false;


    void Start()
    {

		// The loading panel stays visible while Start does its setup and is hidden at the end.
		NGUITools.SetActive(m_guiLoadingPanel, true);
        NGUITools.SetActive(m_guiPanelMainMenuPanel, false);
        NGUITools.SetActive(m_guiLevelSelectionPanel, false);
        NGUITools.SetActive(m_guiBackground, false);
        NGUITools.SetActive(m_guiSoundButton, false);
        NGUITools.SetActive(m_guiTitleScreen, false);
        NGUITools.SetActive(m_guiLeadeboardPanel, false);




        // Loads GameResources, whose textures and IsMusicOn flag are read later by the menu code.
        GameResources.LoadResources();

        GUINumber.Init();

        m_rBackground = new Rect(0, 0, Screen.width, Screen.height);


        // S_LOGO has no init branch, so the main menu panels stay hidden until Update switches
        // state.
        CurrentState = GUI_STATE.S_LOGO;

        if (m_bAlreadyShowed == false)
        {
            m_fLogoTime = Time.time + m_fLogoDuration;
            m_bAlreadyShowed = true;
        }


        BannerAdsManager.InitBannerSystem();
        BannerAdsManager.ShowBanner(false, false);
        // Called directly instead of through CurrentState, so the level buttons are prepared while
        // the state remains S_LOGO.
        InitLevelSelectionState();

		NGUITools.SetActive(m_guiLoadingPanel, false);


		// Subscribes before the request is sent so the loaded event is not missed.
		GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
		
		SA_Singleton<GooglePlayManager>.Instance.LoadLeaderBoards();

		StartScoresLoadRequest();

    }

	void OnDestroy()
	{
		GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
		GooglePlayManager.ActionScoresListLoaded -= ActionScoreRequestReceived;
	}

	
	
	private void AuthenticateDoneCallback(bool iSuccess)
	{
	}
	
	
	
	void StartScoresLoadRequest()
	{	
		
		GooglePlayManager.ActionScoresListLoaded += ActionScoreRequestReceived;
		
		GPBoardTimeSpan timeSpan = GPBoardTimeSpan.ALL_TIME;
        GPCollectionType collection = GPCollectionType.GLOBAL;

        // Requests all-time global scores centred on the current player, passing 10 as the result
        // count. ActionScoreRequestReceived was subscribed just above.
        SA_Singleton<GooglePlayManager>.Instance.LoadPlayerCenteredScores("YOUR_LEADERBOARD_ID", timeSpan, collection, 10);
	}
	
	/// <summary>
	/// Unsubscribes first, so only one response is handled per request. On failure no label
	/// changes.
	/// </summary>
	void ActionScoreRequestReceived(GooglePlayResult result) {
		GooglePlayManager.ActionScoresListLoaded -= ActionScoreRequestReceived;
		if(result.IsSucceeded)
		{
			loadedLeaderBoard = SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard ("YOUR_LEADERBOARD_ID");
			
			
			string myName = SA_Singleton<GooglePlayManager>.Instance.player.name;
            // Score and rank both come from the current player's all-time global entry.
            long myScore = loadedLeaderBoard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).LongScore;
            int myRank = loadedLeaderBoard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).Rank;
			
			List<GPScore> iScoreList = loadedLeaderBoard.GetScoresList(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL);
			
			// Each top-three label is set only when the list has that many entries. Otherwise it
			// keeps its previous text.
			if (iScoreList.Count > 0)
			{
				long firstPlaceScore = iScoreList[0].LongScore;
				string firstPlaceName = iScoreList[0].Player.name;
				string firstPlace = "1st " + firstPlaceScore.ToString() + " pts " + firstPlaceName;
				
				
				// first place
				UILabel firstPlaceLabel = m_guiFirstPlaceLabel.GetComponent<UILabel>();
	            firstPlaceLabel.text = firstPlace;
			}
			
			

            if (iScoreList.Count > 1)
            {
				long secondPlaceScore = iScoreList[1].LongScore;
				string secondPlaceName = iScoreList[1].Player.name;
				string secondPlace = "2nd " + secondPlaceScore.ToString() + " pts " + secondPlaceName;
				
				
                UILabel secondPlaceLabel = m_guiSecondPlaceLabel.GetComponent<UILabel>();
                secondPlaceLabel.text = secondPlace;
            }
			
			if (iScoreList.Count > 2)
            {
				long thirdPlaceScore = iScoreList[2].LongScore;
				string thirdPlaceName = iScoreList[2].Player.name;
				string thirdPlace = "3rd " + thirdPlaceScore.ToString() + " pts " + thirdPlaceName;
				
				
                UILabel thirdPlaceLabel = m_guiThirdPlaceLabel.GetComponent<UILabel>();
                thirdPlaceLabel.text = thirdPlace;
            }
			
			
			// Ranks 1, 2 and 3 get "1st ", "2nd " and "3rd ". Any other rank is the number plus
			// "th ", so 7 gives "7th ".
			string myRankTxt = "st ";
			if(myRank == 1)
			{
				myRankTxt = "1st ";
			}
			else if(myRank == 2)
			{
				myRankTxt = "2nd ";
			}
			else if(myRank == 3)
			{
				myRankTxt = "3rd ";
			}
			else
			{
				myRankTxt = myRank.ToString() + "th ";
			}


			// Produces text such as "7th 1200 pts " followed by the player's name.
			string playerPlace = myRankTxt + myScore.ToString() + " pts " + myName;

            UILabel myPlaceLabel = m_guiMyPlaceLabel.GetComponent<UILabel>();
            myPlaceLabel.text = playerPlace;
			
		}
		
	}
	
	
	
	/// <summary>
	/// Fills the same labels as ActionScoreRequestReceived, but from the board returned by
	/// LoadLeaderBoards. If that board is missing, it writes "fail" into the first-place label and
	/// stops. A failed load shows an Android message with the result text instead.
	/// </summary>
	void OnLeaderBoardsLoaded(GooglePlayResult iResult)
	{
		GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
		string iLeader = "YOUR_LEADERBOARD_ID";
		if(iResult.IsSucceeded == true)
		{
			if(SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(iLeader) == null)
        	{
	            UILabel firstPlaceLabel = m_guiFirstPlaceLabel.GetComponent<UILabel>();
    	        firstPlaceLabel.text = "fail";
    	        return;
        	}
			GPLeaderBoard loadedLeaderBoard = SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(iLeader);
			
			
			string myName = SA_Singleton<GooglePlayManager>.Instance.player.name;
            long myScore = loadedLeaderBoard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).LongScore;
            int myRank = loadedLeaderBoard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).Rank;
			
			
			List<GPScore> iScoreList = loadedLeaderBoard.GetScoresList(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL);
			
			
			if (iScoreList.Count > 0)
			{
				long firstPlaceScore = iScoreList[0].LongScore;
				string firstPlaceName = iScoreList[0].Player.name;
				string firstPlace = "1st " + firstPlaceScore.ToString() + " pts " + firstPlaceName;
				
				
				// first place
				UILabel firstPlaceLabel = m_guiFirstPlaceLabel.GetComponent<UILabel>();
	            firstPlaceLabel.text = firstPlace;
			}
			
			

            if (iScoreList.Count > 1)
            {
				long secondPlaceScore = iScoreList[1].LongScore;
				string secondPlaceName = iScoreList[1].Player.name;
				string secondPlace = "2nd " + secondPlaceScore.ToString() + " pts " + secondPlaceName;
				
				
                UILabel secondPlaceLabel = m_guiSecondPlaceLabel.GetComponent<UILabel>();
                secondPlaceLabel.text = secondPlace;
            }
			
			if (iScoreList.Count > 2)
            {
				long thirdPlaceScore = iScoreList[2].LongScore;
				string thirdPlaceName = iScoreList[2].Player.name;
				string thirdPlace = "3rd " + thirdPlaceScore.ToString() + " pts " + thirdPlaceName;
				
				
                UILabel thirdPlaceLabel = m_guiThirdPlaceLabel.GetComponent<UILabel>();
                thirdPlaceLabel.text = thirdPlace;
            }
			
			
			string myRankTxt = "st ";
			if(myRank == 1)
			{
				myRankTxt = "1st ";
			}
			else if(myRank == 2)
			{
				myRankTxt = "2nd ";
			}
			else if(myRank == 3)
			{
				myRankTxt = "3rd ";
			}
			else
			{
				myRankTxt = myRank.ToString() + "th ";
			}


			string playerPlace = myRankTxt + myScore.ToString() + " pts " + myName;

            UILabel myPlaceLabel = m_guiMyPlaceLabel.GetComponent<UILabel>();
            myPlaceLabel.text = playerPlace;
			
		}
		else
		{
			AndroidMessage.Create("Leader-Boards Loaded error: ",iResult.Message);
		}
	}

    void LoadAchievementsDoneCallback(UnityEngine.SocialPlatforms.IAchievement[] iAchivements)
    {
        if(iAchivements.Length == 0)
        {
            Debug.Log("Error: no achievements found");
        }
        else
        {
            Debug.Log("Got " + iAchivements.Length + " achievements");
        }
    }

    /// <summary>
    /// Appends the connection result code to the label on the "DebugLabel" object. It records
    /// whether Google Play can be used, which the leaderboard and achievement buttons check.
    /// </summary>
    void ActionConnectionResultReceived(GooglePlayConnectionResult result)
    {
        UILabel iLabel = GameObject.Find("DebugLabel").GetComponent<UILabel>();
        iLabel.text = iLabel.text+"\n"+result.code;
        if (result.IsSuccess)
        {
            StaticGameSettings.CanUseGooglePlayServices = true;
        }
        else
        {
            StaticGameSettings.CanUseGooglePlayServices = false;
        }
    }




    void Update()
    {

        // Home or Escape quits the application.
        if (Input.GetKeyUp(KeyCode.Home) || Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }


        // Setting the state through the property runs InitMainMenuState.
        if (Time.time > m_fLogoTime && CurrentState == GUI_STATE.S_LOGO)
        {

            CurrentState = GUI_STATE.S_MAINMENU;
        }

        if (BannerAdsManager.IsBannerClosed)
        {
            NGUITools.SetActive(m_guiLoadingPanel, false);
        }

    }

    void OnGUI()
    {
        GUI.skin = m_guiSkin;
        switch(m_enCurrentState)
        {
            case (MainGUIBehaviour.GUI_STATE.S_MAINMENU):
            {
                    break;
            }

            case (MainGUIBehaviour.GUI_STATE.S_LEVELSELECTION):
            {


                    break;
            }

            case (MainGUIBehaviour.GUI_STATE.S_LOGO):
            {
                    // m_fInterParam grows by half the frame time on each OnGUI call. OnGUI can run
                    // more than once per frame, so the fade may finish sooner than two seconds.
                    if (m_rgbValue < 1.0f)
                    {
                        m_fInterParam += Time.deltaTime * 0.5f;
                        m_rgbValue = Mathf.Lerp(0.0f, 1.0f, m_fInterParam);
                    }

                    // GUI.color stays in effect for the GUI calls after it in this pass, including
                    // the loading label.
                    GUI.color = new Color(1.0f, 1.0f, 1.0f, m_rgbValue);
                    GUI.Label(new Rect(Screen.width - 300, Screen.height - 30, 300, 50), "www.IxneVo.com");

                    break;
            }

            default:
            {
                    break;
            }
        }

        if (m_bIsLoading)
        {
            GUI.Label(new Rect(Screen.width - 200, Screen.height - 40, 200, 40), "Loading..");
        }

    }

    /// <summary>
    /// Shows the main menu panels. When music is off, it stops the AudioSource on "GameMusic" and
    /// swaps the sound icon, if the social drawer exists, before showing the banner.
    /// </summary>
    void InitMainMenuState()
    {
        NGUITools.SetActive(m_guiPanelMainMenuPanel, true);
        NGUITools.SetActive(m_guiBackground, true);
        NGUITools.SetActive(m_guiSoundButton, true);
        NGUITools.SetActive(m_guiLevelSelectionPanel, false);
        NGUITools.SetActive(m_guiTitleScreen, true);
        NGUITools.SetActive(m_guiLeadeboardPanel, true);

        if (GameResources.IsMusicOn == false)
        {
            GameObject.Find("GameMusic").GetComponent<AudioSource>().Stop();
            if (m_lmdSocials != null)
                m_lmdSocials.ChangeTextureButton(GameResources.TextureGUISoundOff, "sound_logo");
        }


        BannerAdsManager.ShowBanner(true, false);
    }

    /// <summary>
    /// For levels 0 to 9, reads PlayerPrefs key "level_i" and sets up the panel child
    /// "BtnLevelSelection(i+1)". GetInt returns 0 for a missing key, so such a level is playable
    /// with no stars, and only a stored negative value locks it. For example, level_0 = 2 makes
    /// BtnLevelSelection1 playable and shows Star1 and Star2.
    /// </summary>
    void InitLevelSelectionState()
    {
        for (int i = 0; i < 10; i++)
        {
            string levelKey = "level_" + i;


            int iActualStars = 0;


            if (PlayerPrefs.GetInt(levelKey) >= 0)
            {
                iActualStars = PlayerPrefs.GetInt(levelKey);
                m_guiLevelSelectionPanel.transform.FindChild("BtnLevelSelection" + (i + 1).ToString()).GetComponent<LevelselectionClick>().IsLevelPlayable = true;
                // All three stars are hidden first and then shown cumulatively, so a smaller saved
                // count never leaves extra stars visible.
                NGUITools.SetActive(m_guiLevelSelectionPanel.transform.FindChild("BtnLevelSelection" + (i + 1).ToString()).transform.FindChild("Star1").gameObject, false);
                NGUITools.SetActive(m_guiLevelSelectionPanel.transform.FindChild("BtnLevelSelection" + (i + 1).ToString()).transform.FindChild("Star2").gameObject, false);
                NGUITools.SetActive(m_guiLevelSelectionPanel.transform.FindChild("BtnLevelSelection" + (i + 1).ToString()).transform.FindChild("Star3").gameObject, false);

                if (iActualStars > 0)
                {
                    NGUITools.SetActive(m_guiLevelSelectionPanel.transform.FindChild("BtnLevelSelection" + (i + 1).ToString()).transform.FindChild("Star1").gameObject, true);

                }

                if (iActualStars > 1)
                {
                    NGUITools.SetActive(m_guiLevelSelectionPanel.transform.FindChild("BtnLevelSelection" + (i + 1).ToString()).transform.FindChild("Star2").gameObject, true);
                }

                if (iActualStars > 2)
                {
                    NGUITools.SetActive(m_guiLevelSelectionPanel.transform.FindChild("BtnLevelSelection" + (i + 1).ToString()).transform.FindChild("Star3").gameObject, true);

                }

            }
            else // Disable clicking
            {

                NGUITools.SetActive(m_guiLevelSelectionPanel.transform.FindChild("BtnLevelSelection" + (i + 1).ToString()).transform.FindChild("Star1").gameObject, false);
                NGUITools.SetActive(m_guiLevelSelectionPanel.transform.FindChild("BtnLevelSelection" + (i + 1).ToString()).transform.FindChild("Star2").gameObject, false);
                NGUITools.SetActive(m_guiLevelSelectionPanel.transform.FindChild("BtnLevelSelection" + (i + 1).ToString()).transform.FindChild("Star3").gameObject, false);

                m_guiLevelSelectionPanel.transform.FindChild("BtnLevelSelection" + (i + 1).ToString()).GetComponent<LevelselectionClick>().IsLevelPlayable = false;
            }

        }

    }

    public void OnFacebookIconClick()
    {
        Application.OpenURL("fb://page/100000000000001");
    }
    public void OnTwitterIconClick()
    {
        Application.OpenURL("twitter://user?user_id=1000000001");
    }

    /// <summary>
    /// Opens the Google Play screen only after ActionConnectionResultReceived has set the flag to
    /// true.
    /// </summary>
    public void OnLeaderboardIconClick()
    {
        if (StaticGameSettings.CanUseGooglePlayServices == true)
        {
			SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
        }

    }

    public void OnAchievementsIconClick()
    {
        if (StaticGameSettings.CanUseGooglePlayServices == true)
        {
			SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
        }
    }

    /// <summary>
    /// Endless mode sets the flag and loads the "level" scene straight away.
    /// </summary>
    public void OnEndlessModeClick()
    {
        StaticGameSettings.EndlessMode = true;
        Application.LoadLevel("level");


    }

    /// <summary>
    /// Only swaps panels inside this scene. The level itself is loaded later through
    /// OnLevelSelectedClick.
    /// </summary>
    public void OnLevelModeClick()
    {
        StaticGameSettings.EndlessMode = false;
        NGUITools.SetActive(m_guiPanelMainMenuPanel, false);
        NGUITools.SetActive(m_guiLevelSelectionPanel, true);
        NGUITools.SetActive(m_guiSoundButton, false);

        NGUITools.SetActive(m_guiTitleScreen, false);

        NGUITools.SetActive(m_guiBackButton, true);
        NGUITools.SetActive(m_guiLeadeboardPanel, false);
    }

    /// <summary>
    /// Flips IsMusicOn, swaps the sound button's sprite names and stops or plays the AudioSource on
    /// "GameMusic".
    /// </summary>
    public void OnSoundOnOffClick()
    {

        if (GameResources.IsMusicOn == true)
        {

            m_guiSoundButton.GetComponent<UIButton>().normalSprite = "flatLight13";
            m_guiSoundButton.GetComponent<UISprite>().spriteName = "flatLight13";

            GameObject.Find("GameMusic").GetComponent<AudioSource>().Stop();
            GameResources.IsMusicOn = false;
        }

        else if (GameResources.IsMusicOn == false)
        {
            m_guiSoundButton.GetComponent<UIButton>().normalSprite = "flatLight11";
            m_guiSoundButton.GetComponent<UISprite>().spriteName = "flatLight11";

            GameObject.Find("GameMusic").GetComponent<AudioSource>().Play();
            GameResources.IsMusicOn = true;
        }
    }

    /// <summary>
    /// Reverses the panel switch from OnLevelModeClick and leaves EndlessMode unchanged.
    /// </summary>
    public void OnBackToMainMenuClick()
    {
        NGUITools.SetActive(m_guiPanelMainMenuPanel, true);
        NGUITools.SetActive(m_guiLevelSelectionPanel, false);
        NGUITools.SetActive(m_guiSoundButton, true);

        NGUITools.SetActive(m_guiTitleScreen, true);

        NGUITools.SetActive(m_guiBackButton, false);
        NGUITools.SetActive(m_guiLeadeboardPanel, true);
    }


    /// <summary>
    /// int.Parse throws on a non-numeric id. The parsed number is stored unchanged as the level to
    /// load before the "level" scene starts.
    /// </summary>
    public static void OnLevelSelectedClick(string iLevelID)
    {
        GameResources.LevelToLoad = int.Parse(iLevelID);
        Application.LoadLevel("level");
    }
}
