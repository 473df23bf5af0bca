/*
 * Runs one gameplay scene of a three-lane action game. It keeps a fixed pool of enemy objects and
 * launches them in flows read from EnemiesPathDescriptor. Each running enemy is checked against
 * the player's current attack lane inside a narrow vertical window: hits become points, and
 * enemies that get past cost lives. Unity's Update dispatches on the current GAMESTATE, and the
 * CurrentState setter runs the matching Init step whenever a state is assigned. Start must run
 * first, because it builds the pool, finds the player and particle objects and lays out the GUI
 * rectangles that Update and OnGUI use. Level completion and game over show NGUI panels, report
 * through Google Play and Social, and store best scores and stars in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;

public class GamePlayManager : MonoBehaviour
{

    /// <summary>
    /// GS_RUN is 0, so it is the value m_enCurrentState holds before anything assigns CurrentState;
    /// that default is reached without the setter, so InitRunState is not run for it.
    /// </summary>
    public enum GAMESTATE
    {
        GS_RUN = 0,
        GS_HITTEN = 1,
        GS_PAUSE = 2,
        GS_PRESTART = 3,
        GS_INTRO = 4,
        GS_OUTRO = 5,
        GS_LOADING = 6
    }


    /// <summary>
    /// Backing field for CurrentState; Update reads it directly, and only writes through
    /// CurrentState run an Init step.
    /// </summary>
    private GAMESTATE m_enCurrentState;
    /// <summary>
    /// Running score; each hit adds the truncated distance between player and enemy, and the total
    /// is submitted and saved at level end or, in endless mode, at game over.
    /// </summary>
    private int m_iPoints;
    //player management
    private int m_iStars;

    /// <summary>
    /// Found by name in Start; its Renderer, MainPlayerBehaviour status and y position drive
    /// collision, scoring and touch feedback.
    /// </summary>
    private GameObject m_goMainPlayer;
    /// <summary>
    /// Pool of m_iArraySize enemy objects created once in Start; the shown methods never add or
    /// remove entries, they only move each enemy between S_REPOSITORY, S_RUN, S_HIT and
    /// S_DESTROYED.
    /// </summary>
    private ArrayList m_sEnemiesStack = new ArrayList();
    /// <summary>
    /// Pool size; all enemies one flow launches must fit within the free slots, since
    /// GetFirstEnemyFromRepository returns null once none is parked.
    /// </summary>
    private int m_iArraySize = 20;
    /// <summary>
    /// Parking spot for idle enemies, far below the spawn positions, which start at y -100.
    /// </summary>
    private Vector3 m_vRepositoryPos = new Vector3(0, -660, 0);

    /// <summary>
    /// Lives; Start drops this to 1 in endless mode, and its value at level end becomes the star
    /// count, so only a run with no life lost reaches 3.
    /// </summary>
    private int m_iLifes = 3;

    public GameObject m_goPrefabsEnemy;
    public GameObject m_goLeftParticle;
    public GameObject m_goCenterParticle;
    public GameObject m_goRightParticle;
    /// <summary>
    /// Seconds a lane's hit particle keeps playing; Update stops it once Time.time passes the
    /// matching m_fCurrentTime stamp.
    /// </summary>
    private float m_fPartDuration = 0.2f;

    /// <summary>
    /// Exclusive lower bound of the y window in which a running enemy can be punched; with the
    /// upper bound 47 the window is 10 units tall.
    /// </summary>
    private float m_fLimitYInfForCol = 37;
    /// <summary>
    /// Exclusive upper bound of that window; an enemy past y 48 instead counts as reaching the
    /// player, so y values from 47 through 48 trigger neither case.
    /// </summary>
    private float m_fLimitYSupForCol = 47;

    //--------sfx
    public AudioSource m_acPunchLeft;
    public AudioSource m_acPunchCenter;
    public AudioSource m_acPunchRight;
    public AudioSource m_acHittenPlayer;
    public AudioSource m_acLevelWin;
    public AudioSource m_acGameMusic;
    public AudioSource m_acGameplayMusic;
    /// <summary>
    /// Times at which each lane's particle system is stopped; they start at 0, so Update stops all
    /// three from the first frame until a hit sets a later time.
    /// </summary>
    private float m_fCurrentTimeLeft;
    private float m_fCurrentTimeCenter;
    private float m_fCurrentTimeRight;

    //flag
    private bool m_bLevelCompleted = false;
    private bool m_bGameOver = false;
    private bool m_bScoreSaved = false;
    /// <summary>
    /// Set by OnNextLevelButtonClick on the last level; it makes OnGUI draw the outro instead of
    /// the HUD.
    /// </summary>
    private bool m_bGoToNextLevel = false;

    //intro outro
    private float m_fIntroY = Screen.height - Screen.height * 1.5f;
    /// <summary>
    /// m_fIntroY starts at minus half the screen height (an 800-pixel screen gives -400), so the
    /// 1.5-screen-tall intro texture begins with its top third off screen; Update raises it toward
    /// 0 during intro and outro.
    /// </summary>
    private float m_fIntroX = 0;
    private float m_fIntroDuration = 40.0f;
    private float m_fIntroTime;

    //styles
    public GUISkin m_GUISkin;
    public GUISkin m_GUISkin_Small;
    public GUISkin m_guiScoreAndLifeSkin;

    //misc variables for optimization
    private float m_fBoxWidth = Screen.width - (Screen.width / 100f) * 20f;
    /// <summary>
    /// m_fBoxWidth is 80% and m_fBoxHeight 50% of the screen size, computed when the component is
    /// created.
    /// </summary>
    private float m_fBoxHeight = Screen.height - (Screen.height / 100f) * 50f;

    /// <summary>
    /// The fight icon starts as a tiny square at screen center; OnGUI grows and recenters it on
    /// each call until it reaches 80% of the screen width.
    /// </summary>
    private Rect m_guiFightTexture = new Rect(Screen.width * 0.5f, Screen.height * 0.5f, 0.1f, 0.1f);
    private float m_fStarIconWidth = 40.0f;
    private float m_fStarIconHeight = 40.0f;
    private float m_fBtnWidth = 70;
    private float m_fBtnHeight = 50;

    private float m_fOpenMessageDuration = 1.0f;

    //GUImessages
    private float m_fTime;

    //guitextures
    private Rect m_rGuiPointsAndLife = new Rect(0, 0, Screen.width, (Screen.height / 100) * 10);
    /// <summary>
    /// m_rGuiPointsAndLife spans the full width and about 10% of the height, but Screen.height /
    /// 100 is integer division, so an 854-pixel screen gives 8 * 10 = 80 pixels, not 85.4.
    /// </summary>
    private Rect m_rGuiLifesIcon;
    private Rect m_rGuiPoints;
    private Rect m_rGuiPunchFeedbackRight;
    private Rect m_rGuiPunchFeedbackLeft;
    private Rect m_rGuiPunchFeedbackCenter;
    /// <summary>
    /// Receives the score and hit messages from collision and renders them inside the HUD group.
    /// </summary>
    private ScoreDisplayGUI m_sdgScoreDisplayGUI;
    private GUILevelEnd m_guiDrawMgr;

    //nGUI
    public GameObject m_guiLoadingPanel;
    public GameObject m_guiGameOverPanel;
    public GameObject m_guiLevelCompletedPanel;
    public GameObject m_guiGameOverEndlessPanel;
    public GameObject m_guiPointsLabel;
    public GameObject m_guiFirstPlaceLabel;
    public GameObject m_guiSecondPlaceLabel;
    public GameObject m_guiThirdPlaceLabel;
    public GameObject m_guiYourPlaceLabel;
    //end nGUI


    //enemies
    private float m_fDistBtwEnemies = 18;
    /// <summary>
    /// m_fDistBtwEnemies is the 18-unit gap between enemies of the same block;
    /// m_fHittenTimeDuration is how many seconds the hit pause lasts before running resumes.
    /// </summary>
    private float m_fHittenTimeDuration = 1.5f;
    //hitten
    private float m_fHittenNextTime;

    /// <summary>
    /// m_rgbValue and m_fInterParam drive the fade-in of both the intro and the outro screens; the
    /// two screens read and advance this same pair of values.
    /// </summary>
    private float m_rgbValue = 0;
    private float m_fInterParam = 0;
    /// <summary>
    /// Speed given to each newly launched enemy; Start replaces 25 with the level's SpeedMin, and
    /// UpdateEnemiesCreationWithPath raises it before each flow.
    /// </summary>
    private float m_fCurrentVelocity = 25;

    //facebook
    private bool m_bFacebookPressed = false;



    /// <summary>
    /// Assigning a state stores it and runs that state's Init method, with no check for an
    /// unchanged value, so every assignment reruns the Init step. Entering GS_RUN also resets
    /// m_fIntroY to minus half the screen height, so a later intro or outro scroll starts from the
    /// top again.
    /// </summary>
    private GAMESTATE CurrentState
    {
        get
        {
            return m_enCurrentState;
        }
        set
        {
            m_enCurrentState = value;

            switch (m_enCurrentState)
            {
                case GAMESTATE.GS_RUN:
                    m_fIntroY = Screen.height - Screen.height * 1.5f;
                    InitRunState();
                    break;

                case GAMESTATE.GS_PAUSE:
                    InitPauseState();
                    break;

                case GAMESTATE.GS_PRESTART:
                    InitPreStartState();
                    break;
                case GAMESTATE.GS_HITTEN:
                    InitHittenState();
                    break;

                case GAMESTATE.GS_INTRO:
                    InitIntroState();
                    break;
                case GAMESTATE.GS_OUTRO:
                    InitOutroState();
                    break;

                // GS_LOADING has no Init step; Update's switch does nothing for it and OnGUI draws
                // nothing while it is set.
                case GAMESTATE.GS_LOADING:
                    break;
            }
        }
    }

    /// <summary>
    /// Scene setup, in an order the rest relies on: EnemiesPathDescriptor gets the level before
    /// Init and before CurrentLevel.SpeedMin is read, and the pool exists before any flow is
    /// launched. SetBackgroundTexture may switch to GS_INTRO, so it runs after the GUI rectangles
    /// are laid out and before Update's first frame.
    /// </summary>
    void Start()
    {
        m_fTime = Time.time + m_fOpenMessageDuration;

        if(StaticGameSettings.EndlessMode)
        {
            // Endless mode plays with a single life, so the first enemy that gets past ends the
            // game.
            m_iLifes = 1;
        }

        //initial loading resources
        GameResources.LoadResources();


        //load level
        EnemiesPathDescriptor.SetLevel(GameResources.LevelToLoad);
        Debug.Log("Level To Load: " + GameResources.LevelToLoad);

        //create the enemy array
        for (int i = 0; i < m_iArraySize; ++i)
        {
            // Each pooled enemy is created from the prefab, named with its index, parked at
            // m_vRepositoryPos and marked S_REPOSITORY so GetFirstEnemyFromRepository can hand it
            // out.
            GameObject go;
            go = (GameObject)Instantiate(m_goPrefabsEnemy);
            go.transform.position = m_vRepositoryPos;
            go.name = "enemy_" + i;
            go.GetComponent<EnemyBehaviour>().CurrentState = EnemyBehaviour.STATE.S_REPOSITORY;
            m_sEnemiesStack.Add(go);
        }

        //load first style of enemies
        EnemiesPathDescriptor.Init();

        //get main player
        m_goMainPlayer = GameObject.Find("PlayerPlane");


        //point and lifes
        m_rGuiLifesIcon = new Rect(0, m_rGuiPointsAndLife.height * 0.5f - (m_rGuiPointsAndLife.height / 1.1f * 0.5f), (m_rGuiPointsAndLife.height / 1.1f), (m_rGuiPointsAndLife.height / 1.1f));
        // The life icon is a square of bar height / 1.1, vertically centered in the HUD bar, and
        // the points area is the right half of that bar. For example, an 80-pixel bar gives icons
        // about 72.7 pixels square with a top offset of about 3.6.
        m_rGuiPoints = new Rect(m_rGuiPointsAndLife.width * 0.5f, 0, m_rGuiPointsAndLife.width * 0.5f, m_rGuiPointsAndLife.height);

        // Touch feedback icons are a fifth of the screen width, placed by Utils in slots 1, 2 and
        // 3 of three across the screen for left, center and right, all at the same y.
        float fIconSide = Screen.width / 5f;
        float fXPos = Utils.GetXRelativePosition(new Rect(0, 0, Screen.width, Screen.height), fIconSide, 3, 1);
        float fYPos = Utils.GetYPosition(Utils.SCREEN_POSITION.SP_MIDDLE_DOWN);
        m_rGuiPunchFeedbackLeft = new Rect(fXPos, fYPos, fIconSide, fIconSide);

        fXPos = Utils.GetXRelativePosition(new Rect(0, 0, Screen.width, Screen.height), fIconSide, 3, 2);
        m_rGuiPunchFeedbackCenter = new Rect(fXPos, fYPos, fIconSide, fIconSide);

        fXPos = Utils.GetXRelativePosition(new Rect(0, 0, Screen.width, Screen.height), fIconSide, 3, 3);
        m_rGuiPunchFeedbackRight = new Rect(fXPos, fYPos, fIconSide, fIconSide);

        m_fCurrentVelocity = EnemiesPathDescriptor.CurrentLevel.SpeedMin;

        //score display gui
        m_sdgScoreDisplayGUI = new ScoreDisplayGUI();

        //set background
        SetBackgroundTexture();

        //get particle refernce
        m_goRightParticle = GameObject.Find("RightParticle");
        // The particle references set in the inspector are replaced here by objects found by name
        // in the scene.
        m_goCenterParticle = GameObject.Find("CenterParticle");
        m_goLeftParticle = GameObject.Find("LeftParticle");

        //init draw manager
        m_guiDrawMgr = new GUILevelEnd();
        GUINumber.Init();

        m_fIntroTime = Time.time + m_fIntroDuration;

        //Show Banner
        BannerAdsManager.ShowBanner(true, false);
    }

    /// <summary>
    /// Per-frame driver: hides the loading panel once the banner is closed, quits on Home or
    /// Escape, runs the current state's Perform step, and stops any lane particle whose display
    /// time has passed.
    /// </summary>
    void Update()
    {
        if (BannerAdsManager.IsBannerClosed)
        {
            NGUITools.SetActive(m_guiLoadingPanel, false);
        }

        //back button check
        if (Input.GetKeyUp(KeyCode.Home) || Input.GetKeyUp(KeyCode.Escape))
        {
            
            // Either key quits the application from any state, including during play.
            Application.Quit();
            
        }


        switch (m_enCurrentState)
        {
            case GAMESTATE.GS_RUN:
                PerformRunState();
                break;
            case GAMESTATE.GS_HITTEN:
                PerformHittenState();
                break;

            case GAMESTATE.GS_PAUSE:
                PerformPauseState();
                break;

            case GAMESTATE.GS_PRESTART:
                
                PerformPreStartState();
                break;

            case GAMESTATE.GS_INTRO:
                // The intro texture scrolls down at 10.95 units per second until its top reaches
                // 0; from -400 that takes about 36.5 seconds.
                if (m_fIntroY < 0.0f)
                {
                    m_fIntroY += 10.95f * Time.deltaTime;
                }
                break;

            case GAMESTATE.GS_OUTRO:

                // The outro reuses the same scroll speed and the same m_fIntroY.
                if (m_fIntroY < 0.0f)
                {
                    m_fIntroY += 10.95f * Time.deltaTime;
                }
                PerformPreStartState();
                break;

            case GAMESTATE.GS_LOADING:
                break;
        }

        //manage particle
        if (Time.time > m_fCurrentTimeRight)
        {
            // Each lane is stopped independently, so a new hit in one lane extends only that
            // lane's particle.
            m_goRightParticle.GetComponent<ParticleSystem>().Stop();
        }
        if (Time.time > m_fCurrentTimeCenter)
        {
            m_goCenterParticle.GetComponent<ParticleSystem>().Stop();
        }
        if (Time.time > m_fCurrentTimeLeft)
        {
            m_goLeftParticle.GetComponent<ParticleSystem>().Stop();
        }
    }


    /// <summary>
    /// Takes one life for every pooled enemy currently in S_HIT, so two enemies in that state cost
    /// two lives in one call.
    /// </summary>
    private void CheckIfPlayerIsHit()
    {
        foreach (GameObject go in m_sEnemiesStack)
        {
            if (go.GetComponent<EnemyBehaviour>().CurrentState == EnemyBehaviour.STATE.S_HIT)
            {
                m_iLifes--;
            }
        }
    }

    /// <summary>
    /// Returns every S_DESTROYED enemy to S_REPOSITORY and moves it to the parking spot; enemies in
    /// S_HIT or S_RUN are left alone, so GetFirstEnemyFromRepository cannot hand them out.
    /// </summary>
    private void PutIntoRepositoryUnactiveEnemies()
    {
        foreach (GameObject go in m_sEnemiesStack)
        {
            if (go.GetComponent<EnemyBehaviour>().CurrentState == EnemyBehaviour.STATE.S_DESTROYED)
            {
                go.GetComponent<EnemyBehaviour>().CurrentState = EnemyBehaviour.STATE.S_REPOSITORY;
                go.transform.position = m_vRepositoryPos;
            }
        }
    }

    /// <summary>
    /// Runs each run frame after spawning. It resets the player's tint, then checks every running
    /// enemy: inside the window (37, 47) a matching lane attack marks the enemy S_HIT, plays that
    /// lane's sound and particle, and scores; above 48 the enemy counts as reaching the player.
    /// Switching to GS_HITTEN inside the loop sends all enemies to S_DESTROYED and then back to the
    /// repository, so later iterations find no S_RUN enemy and at most one life is lost per call.
    /// </summary>
    private void UpdateCollisionDetection()
    {
        m_goMainPlayer.GetComponent<Renderer>().material.color = Color.white;


        foreach (GameObject go in m_sEnemiesStack)
        {
            //search active enemies
            if (go.GetComponent<EnemyBehaviour>().CurrentState == EnemyBehaviour.STATE.S_RUN)
            {
                EnemyBehaviour eb = go.GetComponent<EnemyBehaviour>();
                //collision detection
                if (go.transform.position.y > m_fLimitYInfForCol && go.transform.position.y < m_fLimitYSupForCol)
                {

                    bool bHitted = false;

                    //if action and enemy position match
                    if (m_goMainPlayer.GetComponent<MainPlayerBehaviour>().CurrentStatus == MainPlayerBehaviour.PLAYERSTATUS.PS_FRONT_ATTACK)
                    {
                        // Each attack status matches only its own lane; an enemy in another lane,
                        // or a player in any other status, leaves the enemy in S_RUN, so a later
                        // frame can still reach the y > 48 branch.
                        if (eb.PositionType == EnemyBehaviour.ENEMYPOSITION.EP_CENTER)
                        {
                            eb.CurrentState = EnemyBehaviour.STATE.S_HIT;
                            go.GetComponent<Renderer>().material.color = Color.white;

                            bHitted = true;
                        }
                    }
                    else if (m_goMainPlayer.GetComponent<MainPlayerBehaviour>().CurrentStatus == MainPlayerBehaviour.PLAYERSTATUS.PS_LEFT_ATTACK)
                    {
                        if (eb.PositionType == EnemyBehaviour.ENEMYPOSITION.EP_LEFT)
                        {
                            eb.CurrentState = EnemyBehaviour.STATE.S_HIT;
                            go.GetComponent<Renderer>().material.color = Color.white;

                            bHitted = true;
                        }
                    }
                    else if (m_goMainPlayer.GetComponent<MainPlayerBehaviour>().CurrentStatus == MainPlayerBehaviour.PLAYERSTATUS.PS_RIGHT_ATTACK)
                    {
                        if (eb.PositionType == EnemyBehaviour.ENEMYPOSITION.EP_RIGHT)
                        {
                            eb.CurrentState = EnemyBehaviour.STATE.S_HIT;
                            go.GetComponent<Renderer>().material.color = Color.white;

                            bHitted = true;
                        }
                    }

                    if (bHitted)
                    {
                        //play sound
                        if (go.GetComponent<EnemyBehaviour>().PositionType == EnemyBehaviour.ENEMYPOSITION.EP_CENTER)
                        {
                            // The sound respects the music setting, but the particle and its
                            // 0.2-second stop time are set regardless.
                            if (GameResources.IsMusicOn)
                            {
                                m_acPunchCenter.Play();
                            }
                            m_goCenterParticle.GetComponent<ParticleSystem>().Play();
                            m_fCurrentTimeCenter = Time.time + m_fPartDuration;
                        }
                        else if (go.GetComponent<EnemyBehaviour>().PositionType == EnemyBehaviour.ENEMYPOSITION.EP_LEFT)
                        {
                            if (GameResources.IsMusicOn)
                            {
                                m_acPunchLeft.Play();
                            }
                            m_goLeftParticle.GetComponent<ParticleSystem>().Play();
                            m_fCurrentTimeLeft = Time.time + m_fPartDuration;
                        }
                        else if (go.GetComponent<EnemyBehaviour>().PositionType == EnemyBehaviour.ENEMYPOSITION.EP_RIGHT)
                        {
                            if (GameResources.IsMusicOn)
                            {
                                m_acPunchRight.Play();
                            }
                            m_goRightParticle.GetComponent<ParticleSystem>().Play();
                            m_fCurrentTimeRight = Time.time + m_fPartDuration;
                        }

                        //calculate bonus
                        float fDistance = m_goMainPlayer.transform.position.y - go.transform.position.y;

                        // Points equal the y gap between player and enemy, truncated toward zero;
                        // a gap of 15.8 adds 15 points.
                        m_iPoints += (int)(1.0f * fDistance);
                        m_sdgScoreDisplayGUI.CurrentScore = m_iPoints;

                        // The gap also picks the message. Below 15.5 gives PT_TOOSLOW, and
                        // strictly between 15.5 and 16.2 gives PT_PERFECT. Anything else,
                        // including exactly 15.5 and anything from 16.2 up, gives PT_FAST, so 15.8
                        // shows PERFECT and 17.0 shows FAST.
                        if (fDistance < 15.5f)
                        {
                            m_sdgScoreDisplayGUI.DisplayMessage(ScoreDisplayGUI.POINTTYPE.PT_TOOSLOW);
                        }
                        else if (fDistance > 15.5f && fDistance < 16.2f)
                        {
                            m_sdgScoreDisplayGUI.DisplayMessage(ScoreDisplayGUI.POINTTYPE.PT_PERFECT);
                        }
                        else
                        {
                            m_sdgScoreDisplayGUI.DisplayMessage(ScoreDisplayGUI.POINTTYPE.PT_FAST);
                        }
                    }
                }
                else if (go.transform.position.y > 48)
                {
                    // An unpunched enemy above y 48 costs a life. Lives reaching exactly 0 set the
                    // game-over flag and show the game-over panel before the state changes to
                    // GS_HITTEN.
                    m_goMainPlayer.GetComponent<MainPlayerBehaviour>().CurrentStatus = MainPlayerBehaviour.PLAYERSTATUS.PS_HITTED;

                    m_iLifes--;

                    if (m_iLifes == 0)
                    {
                        m_bGameOver = true;
                        PerformGameOver();
                    }

                    if (Debug.isDebugBuild)
                    {
                        Debug.Log("Protagonista Colpito! da: " + go.name + " pos: " + go.transform.position.y);
                    }

                    if (GameResources.IsMusicOn)
                    {
                        m_acHittenPlayer.Play();
                    }

                    // Entering GS_HITTEN clears the field and starts the 1.5-second pause after
                    // which PerformHittenState returns to GS_RUN; with m_bGameOver set,
                    // PerformRunState then does nothing.
                    CurrentState = GAMESTATE.GS_HITTEN;
                    
                }
            }
        }
    }

    /// <summary>
    /// Opens the leaderboard UI only when StaticGameSettings allows Google Play services; otherwise
    /// the click does nothing.
    /// </summary>
    public void OnLeaderboardIconClick()
    {
        if (StaticGameSettings.CanUseGooglePlayServices)
        {
            SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
        }
    }

    /// <summary>
    /// Same gate, for the achievements UI.
    /// </summary>
    public void OnAchievementsIconClick()
    {
        if (StaticGameSettings.CanUseGooglePlayServices)
        {
            SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
        }
    }

    /// <summary>
    /// True when no pooled enemy is in S_RUN, whether the others are hit, destroyed or parked; this
    /// is what allows the next flow to be launched.
    /// </summary>
    private bool AllFlowDestroyed()
    {
        foreach (GameObject go in m_sEnemiesStack)
        {
            if (go.GetComponent<EnemyBehaviour>().CurrentState == EnemyBehaviour.STATE.S_RUN)
            {
                return false;
            }
        }

        return true;
    }



    /// <summary>
    /// Launches the next flow only when the previous one has no running enemies left. While the
    /// level still has flows, it raises the speed, recycles destroyed enemies and places the flow's
    /// blocks; once the level has ended, it runs level completion once, guarded by
    /// m_bLevelCompleted. The first call already finds no running enemies, so the speed is raised
    /// before the very first flow too.
    /// </summary>
    private void UpdateEnemiesCreationWithPath()
    {
        if (AllFlowDestroyed())
        {
            if (EnemiesPathDescriptor.IsLevelEnded() == false)
            {
                //increasing difficulty
                if (StaticGameSettings.EndlessMode)
                {
                    // Endless mode multiplies the speed by 1.1 while it is below 70, so it can
                    // overshoot once: 25 becomes 27.5, then 30.25, and 66 becomes 72.6 and then
                    // stays there. Level mode applies the level's SpeedIncreasing factor while the
                    // speed is below SpeedMax, which can likewise end above SpeedMax.
                    if (m_fCurrentVelocity < 70.0f)
                    {
                        m_fCurrentVelocity *= 1.1f;
                    }
                }
                else
                {
                    if (m_fCurrentVelocity < EnemiesPathDescriptor.CurrentLevel.SpeedMax)
                    {
                        m_fCurrentVelocity *= EnemiesPathDescriptor.CurrentLevel.SpeedIncreasing;
                    }
                }

                // Recycling runs before the flow is read, so the destroyed enemies of the last
                // flow are free again for this one.
                PutIntoRepositoryUnactiveEnemies();

                Flow f = EnemiesPathDescriptor.GetNextFlow(StaticGameSettings.EndlessMode);


                // Blocks are laid out downward from y -100, one every 40 units: -100, -140, -180
                // and so on. Inside a block, offsets of 18 or 36 below the block position stagger
                // its enemies in y.
                float fPos = -100.0f;

                foreach (EnemiesPathDescriptor.BLOCKTYPE bt in f.PathOwner)
                {

                    switch (bt)
                    {
                        case EnemiesPathDescriptor.BLOCKTYPE.BT_LEFT:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_LEFT, fPos);
                            break;

                        case EnemiesPathDescriptor.BLOCKTYPE.BT_RIGHT:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_RIGHT, fPos);
                            break;

                        case EnemiesPathDescriptor.BLOCKTYPE.BT_CENTER:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_CENTER, fPos);
                            break;

                        // In two-enemy blocks, the lane named first in the type sits 18 below the
                        // block position and the second sits at it; BT_LEFT_CENTER at -100 puts
                        // left at -118 and center at -100.
                        case EnemiesPathDescriptor.BLOCKTYPE.BT_LEFT_CENTER:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_LEFT, fPos - m_fDistBtwEnemies);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_CENTER, fPos);
                            break;

                        case EnemiesPathDescriptor.BLOCKTYPE.BT_CENTER_LEFT:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_CENTER, fPos - m_fDistBtwEnemies);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_LEFT, fPos);
                            break;

                        case EnemiesPathDescriptor.BLOCKTYPE.BT_LEFT_RIGHT:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_LEFT, fPos - m_fDistBtwEnemies);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_RIGHT, fPos);
                            break;

                        case EnemiesPathDescriptor.BLOCKTYPE.BT_RIGHT_LEFT:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_LEFT, fPos);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_RIGHT, fPos - m_fDistBtwEnemies);
                            break;

                        case EnemiesPathDescriptor.BLOCKTYPE.BT_CENTER_RIGHT:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_RIGHT, fPos);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_CENTER, fPos - m_fDistBtwEnemies);
                            break;

                        case EnemiesPathDescriptor.BLOCKTYPE.BT_RIGHT_CENTER:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_RIGHT, fPos - m_fDistBtwEnemies);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_CENTER, fPos);
                            break;





                        // In three-enemy blocks, the lanes are listed from the block position
                        // downward; BT_LEFT_CENTER_RIGHT at -100 puts left at -100, center at -118
                        // and right at -136.
                        case EnemiesPathDescriptor.BLOCKTYPE.BT_LEFT_CENTER_RIGHT:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_LEFT, fPos);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_CENTER, fPos - m_fDistBtwEnemies);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_RIGHT, fPos - m_fDistBtwEnemies - m_fDistBtwEnemies);
                            break;

                        case EnemiesPathDescriptor.BLOCKTYPE.BT_RIGHT_CENTER_LEFT:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_LEFT, fPos - m_fDistBtwEnemies - m_fDistBtwEnemies);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_CENTER, fPos - m_fDistBtwEnemies);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_RIGHT, fPos);
                            break;

                        case EnemiesPathDescriptor.BLOCKTYPE.BT_CENTER_LEFT_RIGHT:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_LEFT, fPos - m_fDistBtwEnemies);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_CENTER, fPos);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_RIGHT, fPos - m_fDistBtwEnemies - m_fDistBtwEnemies);
                            break;

                        case EnemiesPathDescriptor.BLOCKTYPE.BT_RIGHT_LEFT_CENTER:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_LEFT, fPos - m_fDistBtwEnemies);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_CENTER, fPos - m_fDistBtwEnemies - m_fDistBtwEnemies);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_RIGHT, fPos);
                            break;

                        case EnemiesPathDescriptor.BLOCKTYPE.BT_LEFT_RIGHT_CENTER:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_LEFT, fPos);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_CENTER, fPos - m_fDistBtwEnemies - m_fDistBtwEnemies);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_RIGHT, fPos - m_fDistBtwEnemies);
                            break;

                        case EnemiesPathDescriptor.BLOCKTYPE.BT_CENTER_RIGHT_LEFT:
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_LEFT, fPos - m_fDistBtwEnemies - m_fDistBtwEnemies);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_CENTER, fPos);
                            PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION.EP_RIGHT, fPos - m_fDistBtwEnemies);
                            break;
                    }

                    // The 40-unit step exceeds the 36-unit span of a three-enemy block, so
                    // consecutive blocks never share a y range: a triple at -100 ends at -136 and
                    // the next block starts at -140.
                    fPos -= 40;
                }
            }
            else if (m_bLevelCompleted == false)
            {
                // The flag keeps this branch to a single run, even though every later frame still
                // finds no running enemies.
                m_bLevelCompleted = true;
                //show background transparent plane
                NGUITools.SetActive(m_guiLoadingPanel, true);
                BannerAdsManager.ShowBanner(false, true);

                // Stars equal the lives remaining when the level ends.
                m_iStars = m_iLifes;
                PerformLevelCompleted();
                if (GameResources.IsMusicOn)
                {
                    m_acLevelWin.Play();
                }
            }
        }
    }

    /// <summary>
    /// Reports and saves a completed level. Level indexes 0 to 9 pick the leaderboard and
    /// achievement IDs, and any other index keeps the level-1 IDs. When Google Play is enabled the
    /// score is submitted, while the achievement unlock and the Social progress report both need
    /// all 3 lives. It then stops the gameplay music, shows the completed panel with the score and
    /// updates PlayerPrefs.
    /// </summary>
    private void PerformLevelCompleted()
    {
        //rilevamento del livello
        string points = "LEADERBOARD_LEVEL_1_ID";  //default: level 1 leaderboard
        string achievments = "ACHIEVEMENT_LEVEL_1_ID"; //default: level 1 achievement

        switch (GameResources.LevelToLoad)
        {
            case 0:
                points = "LEADERBOARD_LEVEL_1_ID";
                achievments = "ACHIEVEMENT_LEVEL_1_ID";
                break;
            case 1:
                points = "LEADERBOARD_LEVEL_2_ID";
                achievments = "ACHIEVEMENT_LEVEL_2_ID";
                break;
            case 2:
                points = "LEADERBOARD_LEVEL_3_ID";
                achievments = "ACHIEVEMENT_LEVEL_3_ID";
                break;
            case 3:
                points = "LEADERBOARD_LEVEL_4_ID";
                achievments = "ACHIEVEMENT_LEVEL_4_ID";
                break;
            case 4:
                points = "LEADERBOARD_LEVEL_5_ID";
                achievments = "ACHIEVEMENT_LEVEL_5_ID";
                break;
            case 5:
                points = "LEADERBOARD_LEVEL_6_ID";
                achievments = "ACHIEVEMENT_LEVEL_6_ID";
                break;
            case 6:
                points = "LEADERBOARD_LEVEL_7_ID";
                achievments = "ACHIEVEMENT_LEVEL_7_ID";
                break;
            case 7:
                points = "LEADERBOARD_LEVEL_8_ID";
                achievments = "ACHIEVEMENT_LEVEL_8_ID";
                break;
            case 8:
                points = "LEADERBOARD_LEVEL_9_ID";
                achievments = "ACHIEVEMENT_LEVEL_9_ID";
                break;
            case 9:
                points = "LEADERBOARD_LEVEL_10_ID";
                achievments = "ACHIEVEMENT_LEVEL_10_ID";
                break;
        }
        //send score
        if (StaticGameSettings.CanUseGooglePlayServices)
        {
            SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById(points, m_iPoints);
            if (m_iLifes == 3)
            {
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById(achievments);
            }
        }

        //achievments
        if (m_iLifes == 3)
        {
            switch (GameResources.LevelToLoad)
            {
                case 0:
                    // A progress of 100.0 reports the achievement as fully complete; no callback
                    // is passed.
                    Social.ReportProgress("grp.master_level_1", 100.0, null);
                    break;
                case 1:
                    Social.ReportProgress("grp.master_level_2", 100.0, null);
                    break;
                case 2:
                    Social.ReportProgress("grp.master_level_3", 100.0, null);
                    break;
                case 3:
                    Social.ReportProgress("grp.master_level_4", 100.0, null);
                    break;
                case 4:
                    Social.ReportProgress("grp.master_level_5", 100.0, null);
                    break;
                case 5:
                    Social.ReportProgress("grp.master_level_6", 100.0, null);
                    break;
                case 6:
                    Social.ReportProgress("grp.master_level_7", 100.0, null);
                    break;
                case 7:
                    Social.ReportProgress("grp.master_level_8", 100.0, null);
                    break;
                case 8:
                    Social.ReportProgress("grp.master_level_9", 100.0, null);
                    break;
                case 9:
                    Social.ReportProgress("grp.master_level_10", 100.0, null);
                    break;
            }
 
        }


        #region originalScript
        bool bSave = false;
        m_acGameplayMusic.Stop();
        NGUITools.SetActive(m_guiLevelCompletedPanel, true);
        m_guiPointsLabel.GetComponent<UILabel>().text = m_iPoints.ToString();

        // PlayerPrefs.GetInt returns 0 for a missing key, so any positive score beats a level that
        // has never been saved. On a new best, the next level's entry is changed only if it holds
        // exactly -1, which becomes 0; a missing entry reads as 0 and is not written. A stored
        // best of 420 and a score of 500 writes 500.
        if (UnityEngine.PlayerPrefs.GetInt("scorelevel_" + GameResources.LevelToLoad.ToString()) < m_iPoints)
        {
            UnityEngine.PlayerPrefs.SetInt("scorelevel_" + GameResources.LevelToLoad.ToString(), m_iPoints);

            if (UnityEngine.PlayerPrefs.GetInt("level_" + (GameResources.LevelToLoad + 1).ToString()) == -1)
            {
                UnityEngine.PlayerPrefs.SetInt("level_" + (GameResources.LevelToLoad + 1).ToString(), 0);
            }
            UnityEngine.PlayerPrefs.Save();
            bSave = true;
        }

        int iPrevStars;
        // Stars are saved only when higher than the stored value, whether or not the score
        // improved: 2 stars over a stored 1 writes 2, while 1 star over a stored 3 leaves 3.
        iPrevStars = UnityEngine.PlayerPrefs.GetInt("level_" + GameResources.LevelToLoad.ToString());

        Debug.Log("prevStars: " + iPrevStars + " m_iStars" + m_iStars);
        if (iPrevStars < m_iStars)
        {
            Debug.Log("Saving.. level_" + GameResources.LevelToLoad.ToString() + " " + m_iStars);
            UnityEngine.PlayerPrefs.SetInt("level_" + GameResources.LevelToLoad.ToString(), m_iStars);
        }

        // This second Save covers a star update made when the score branch, with its own Save, did
        // not run.
        UnityEngine.PlayerPrefs.Save();
        #endregion
    }



    /// <summary>
    /// Ends the run. Endless mode shows the loading backdrop and the endless game-over panel with
    /// the score as "N pts", and submits it to the endless leaderboard when Google Play is enabled.
    /// Level mode only shows the standard game-over panel and stores nothing. Both then call
    /// ShowBanner with the same arguments used at level completion.
    /// </summary>
    private void PerformGameOver()
    {
        if (StaticGameSettings.EndlessMode)
        {
            NGUITools.SetActive(m_guiLoadingPanel, true);
            NGUITools.SetActive(m_guiGameOverEndlessPanel, true);

            m_guiYourPlaceLabel.GetComponent<UILabel>().text = m_iPoints.ToString() + " pts";

            //leaderboards
            if (StaticGameSettings.CanUseGooglePlayServices)
            {
                SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById("LEADERBOARD_ENDLESS_ID", m_iPoints);
            }

        }
        else
        {
            NGUITools.SetActive(m_guiGameOverPanel, true);
        }

        BannerAdsManager.ShowBanner(false, true);
    }

    /// <summary>
    /// Loads the MainGUI scene, leaving this scene and all its state behind.
    /// </summary>
    public void OnMainMenuButtonClick()
    {
        Application.LoadLevel("MainGUI");
    }

    /// <summary>
    /// Level indexes 0 to 8 advance LevelToLoad and reload the level scene, so Start runs again for
    /// the new index. From index 9 up the scene stays, and m_bGoToNextLevel hands control to
    /// OnGUI's outro branch.
    /// </summary>
    public void OnNextLevelButtonClick()
    {

        if (GameResources.LevelToLoad < 9)
        {
            GameResources.LevelToLoad++;
            Application.LoadLevel("level");
        }
        else
        {
            m_bGoToNextLevel = true;
        }
    }

    /// <summary>
    /// Reloads the level scene without changing LevelToLoad, so the same level starts over from
    /// Start.
    /// </summary>
    public void OnReplayLevelButtonClick()
    {
        Application.LoadLevel("level");
    }



    /// <summary>
    /// Takes the first parked enemy and gives it S_RUN, the current speed, its lane and a start
    /// position at y iPosition, keeping x and z from its current position. A parked enemy must
    /// exist, since GetFirstEnemyFromRepository returns null when none is free.
    /// </summary>
    private void PutOnRunAnEnemy(EnemyBehaviour.ENEMYPOSITION enPos, float iPosition)
    {
        GameObject go = GetFirstEnemyFromRepository();
        go.GetComponent<EnemyBehaviour>().CurrentState = EnemyBehaviour.STATE.S_RUN;
        go.GetComponent<EnemyBehaviour>().Velocity = m_fCurrentVelocity;

        Vector3 tmpPos = go.transform.position;
        tmpPos.y = iPosition;
        go.GetComponent<EnemyBehaviour>().StartPosition = tmpPos;
        go.GetComponent<EnemyBehaviour>().PositionType = enPos;
    }

    /// <summary>
    /// Linear scan in pool order, so lower-numbered enemies are reused first; when every enemy is
    /// busy it logs in debug builds and returns null.
    /// </summary>
    private GameObject GetFirstEnemyFromRepository()
    {
        foreach (GameObject go in m_sEnemiesStack)
        {
            if (go.GetComponent<EnemyBehaviour>().CurrentState == EnemyBehaviour.STATE.S_REPOSITORY)
                return go;
        }

        if (Debug.isDebugBuild)
        {
            Debug.Log("Errore: Nessun Nemico Libero da Poter Inserire!");
        }
        return null;
    }

    private void ResetLevel()
    {

    }



    /// <summary>
    /// Entering GS_HITTEN sets the resume time 1.5 seconds ahead and clears the field: every enemy,
    /// running or hit, is marked S_DESTROYED and immediately parked again.
    /// </summary>
    private void InitHittenState()
    {
        m_fHittenNextTime = Time.time + m_fHittenTimeDuration;

        foreach (GameObject go in m_sEnemiesStack)
        {
            EnemyBehaviour eb = go.GetComponent<EnemyBehaviour>();
            eb.CurrentState = EnemyBehaviour.STATE.S_DESTROYED;
        }

        PutIntoRepositoryUnactiveEnemies();
    }

    /// <summary>
    /// Waits out the hit pause, then returns to GS_RUN, whose setter also resets m_fIntroY.
    /// </summary>
    private void PerformHittenState()
    {
        if (Time.time > m_fHittenNextTime)
        {
            CurrentState = GAMESTATE.GS_RUN;
        }
    }

    //RUN STATE
    private void InitRunState()
    {
    }

    /// <summary>
    /// Spawning runs before collision each frame; both stop once the game is over, although Update
    /// keeps calling this method.
    /// </summary>
    private void PerformRunState()
    {
        if (m_bGameOver == false)
        {
            UpdateEnemiesCreationWithPath();
            UpdateCollisionDetection();
        }
    }

    //PAUSE STATE
    private void InitPauseState()
    {
    }

    private void PerformPauseState()
    {

    }

    //PRESTART STATE
    private void InitPreStartState()
    {
    }

    private void PerformPreStartState()
    {

    }

    //INTRO STATE
    private void InitIntroState()
    {
    }

    private void PerformIntroState()
    {
    }

    //OUTRO STATE
    private void InitOutroState()
    {
    }

    private void PerformOutroState()
    {

    }

    /// <summary>
    /// Picks the stage background by level index, or in endless mode by a random index from 0 to 9,
    /// since Random.Range with int bounds excludes the upper one. Index 0 plays the intro music and
    /// enters GS_INTRO, so endless runs show the intro whenever 0 is drawn. Indexes 1 to 9 start
    /// the gameplay music and leave the state at its default GS_RUN.
    /// </summary>
    private void SetBackgroundTexture()
    {
        GameObject go = GameObject.Find("StageBackGroundPlane");

        int iLevel = GameResources.LevelToLoad;

        if (StaticGameSettings.EndlessMode)
        {
            iLevel = UnityEngine.Random.Range(0, 10);
        }

        switch (iLevel)
        {
            case 0:
                go.GetComponent<Renderer>().material.mainTexture = GameResources.TextureBgLevel0;
                if (GameResources.IsMusicOn)
                {
                    m_acGameMusic.Play();
                }
                CurrentState = GAMESTATE.GS_INTRO;
                break;

            case 1:
                go.GetComponent<Renderer>().material.mainTexture = GameResources.TextureBgLevel1;
                if (GameResources.IsMusicOn)
                {
                    m_acGameplayMusic.Play();
                }
                break;

            case 2:
                go.GetComponent<Renderer>().material.mainTexture = GameResources.TextureBgLevel2;
                if (GameResources.IsMusicOn)
                {
                    m_acGameplayMusic.Play();
                }
                break;

            case 3:
                go.GetComponent<Renderer>().material.mainTexture = GameResources.TextureBgLevel3;
                if (GameResources.IsMusicOn)
                {
                    m_acGameplayMusic.Play();
                }
                break;

            case 4:
                go.GetComponent<Renderer>().material.mainTexture = GameResources.TextureBgLevel4;
                if (GameResources.IsMusicOn)
                {
                    m_acGameplayMusic.Play();
                }
                break;

            case 5:
                go.GetComponent<Renderer>().material.mainTexture = GameResources.TextureBgLevel5;
                if (GameResources.IsMusicOn)
                {
                    m_acGameplayMusic.Play();
                }
                break;

            case 6:
                go.GetComponent<Renderer>().material.mainTexture = GameResources.TextureBgLevel6;
                if (GameResources.IsMusicOn)
                {
                    m_acGameplayMusic.Play();
                }
                break;

            case 7:
                go.GetComponent<Renderer>().material.mainTexture = GameResources.TextureBgLevel7;
                if (GameResources.IsMusicOn)
                {
                    m_acGameplayMusic.Play();
                }
                break;

            case 8:
                go.GetComponent<Renderer>().material.mainTexture = GameResources.TextureBgLevel8;
                if (GameResources.IsMusicOn)
                {
                    m_acGameplayMusic.Play();
                }
                break;

            case 9:
                go.GetComponent<Renderer>().material.mainTexture = GameResources.TextureBgLevel9;
                if (GameResources.IsMusicOn)
                {
                    m_acGameplayMusic.Play();
                }
                break;
        }
    }


    /// <summary>
    /// Called per GUI event. It draws the scrolling, fading intro in GS_INTRO, nothing in
    /// GS_LOADING, the outro or a scene change once m_bGoToNextLevel is set, and otherwise the
    /// in-play HUD until the level is completed or the game is over. Unity can call OnGUI more than
    /// once per frame, so the deltaTime-based growth and fades here can advance several times in
    /// one frame.
    /// </summary>
    void OnGUI()
    {

        if (CurrentState == GAMESTATE.GS_INTRO)
        {
            // Screens narrower than 480 pixels use the small skin.
            if (Screen.width < 480)
            {
                GUI.skin = m_GUISkin_Small;
            }
            else
            {
                GUI.skin = m_GUISkin;
            }

            // m_fInterParam grows by a tenth of deltaTime per call, so the brightness would reach
            // full white after about 10 seconds at one call per frame.
            if (m_rgbValue < 1.0f)
            {
                m_fInterParam += Time.deltaTime * 0.1f;
                m_rgbValue = Mathf.Lerp(0.0f, 1.0f, m_fInterParam);
            }

            GUI.color = new Color(m_rgbValue, m_rgbValue, m_rgbValue, 1);
            GUI.DrawTexture(new Rect(m_fIntroX, m_fIntroY, Screen.width, Screen.height * 1.5f), GameResources.TextureIntro);

            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), GameResources.m_sIntroText);

            // Holding mouse button 0 ends the intro: GS_RUN resets the scroll, the intro music
            // stops, and gameplay music starts if music is on.
            if (Input.GetMouseButton(0))
            {
                CurrentState = GAMESTATE.GS_RUN;
                m_acGameMusic.Stop();

                if (GameResources.IsMusicOn)
                {
                    m_acGameplayMusic.Play();
                }
            }
        }
        else if (m_enCurrentState == GAMESTATE.GS_LOADING)
        {
        }
        else if (m_bGoToNextLevel)
        {



            // On the last level, the outro text is drawn with the same fade, skin and scroll as
            // the intro, and mouse button 0 loads MainGUI. The state is set to GS_OUTRO on every
            // call, so Update keeps scrolling the texture.
            if (GameResources.LevelToLoad == 9)
            {
                if (Screen.width < 480)
                {
                    GUI.skin = m_GUISkin_Small;
                }
                else
                {
                    GUI.skin = m_GUISkin;
                }

                if (m_rgbValue < 1.0f)
                {
                    m_fInterParam += Time.deltaTime * 0.1f;
                    m_rgbValue = Mathf.Lerp(0.0f, 1.0f, m_fInterParam);
                }

                GUI.color = new Color(m_rgbValue, m_rgbValue, m_rgbValue, 1);
                GUI.DrawTexture(new Rect(m_fIntroX, m_fIntroY, Screen.width, Screen.height * 1.5f), GameResources.TextureIntro);

                GUI.Label(new Rect(0, 0, Screen.width, Screen.height), GameResources.m_sOutroText);

                if (Input.GetMouseButton(0))
                {
                    Application.LoadLevel("MainGUI");
                }
                CurrentState = GAMESTATE.GS_OUTRO;
            }
            else if (GameResources.LevelToLoad < 10)
            {
                Debug.Log("GameResources.LevelToLoad " + GameResources.LevelToLoad);
                // Any other level index clears the flag, enters GS_LOADING and loads the level
                // scene at the next index.
                m_bGoToNextLevel = false;
                CurrentState = GAMESTATE.GS_LOADING;
                GameResources.LevelToLoad++;
                Application.LoadLevel("level");
            }

        }
        else if (m_bLevelCompleted == false && m_bGameOver == false)
        {

            //fight texture
            if (m_guiFightTexture.width < Screen.width * 0.8f)
            {
                // The fight icon grows by about 100 pixels per second of deltaTime and is
                // recentered each time; on an 800-pixel-wide screen it stops being drawn once its
                // width reaches 640.
                GUI.DrawTexture(m_guiFightTexture, GameResources.TextureGUIFightIcon);
                m_guiFightTexture.width += 100.1f * Time.deltaTime;
                m_guiFightTexture.height = m_guiFightTexture.width;
                m_guiFightTexture.x = Screen.width * 0.5f - m_guiFightTexture.width * 0.5f;
                m_guiFightTexture.y = Screen.height * 0.5f - m_guiFightTexture.height * 0.5f;
            }

            // Touch feedback shows only while the button is held and the player is not PS_HITTED;
            // left, right and center are tested in that order, and at most one icon is drawn.
            if (Input.GetMouseButton(0) && m_goMainPlayer.GetComponent<MainPlayerBehaviour>().CurrentStatus != MainPlayerBehaviour.PLAYERSTATUS.PS_HITTED)
            {
                if (Utils.IsTouchingLeftScreen(Input.mousePosition.x))
                {
                    GUI.DrawTexture(m_rGuiPunchFeedbackLeft, GameResources.TextureIconTouchLeft);
                }
                else if (Utils.IsTouchingRightScreen(Input.mousePosition.x))
                {
                    GUI.DrawTexture(m_rGuiPunchFeedbackRight, GameResources.TextureIconTouchRight);
                }
                else if (Utils.IsTouchingCenterScreen(Input.mousePosition.x))
                {
                    GUI.DrawTexture(m_rGuiPunchFeedbackCenter, GameResources.TextureIconTouchCenter);
                }
            }


            GUI.skin = m_GUISkin;
            // The label shows the zero-based LevelToLoad plus one.
            GUI.Label(new Rect(Screen.width - 200, Screen.height - 40, 200, 40), "Level " + (GameResources.LevelToLoad + 1));

            //points and lifes
            GUI.skin = m_guiScoreAndLifeSkin;

            // Inside the group, drawing coordinates are relative to the HUD bar, which starts at
            // the screen origin.
            GUI.BeginGroup(m_rGuiPointsAndLife);
            GUI.Box(m_rGuiPointsAndLife, string.Empty);

            // Each pass draws a life icon at the current x, then moves x to where Utils places
            // slot i of 3 within 30% of the bar width. Each draw therefore uses the x set by the
            // previous pass, and the first draw in a call reuses the x left by the last call.
            for (int i = 1; i <= m_iLifes; ++i)
            {
                GUI.DrawTexture(m_rGuiLifesIcon, GameResources.TextureGUIIconLife);
                m_rGuiLifesIcon.x = Utils.GetXRelativePositionWithFixedLenght(m_rGuiPointsAndLife, m_rGuiPointsAndLife.width * 0.3f, m_rGuiLifesIcon.width, 3, i);
            }
            float fHeightDimension = m_rGuiPointsAndLife.height * 0.5f;

            // Score drawing runs before EndGroup, inside the HUD bar's group.
            m_sdgScoreDisplayGUI.Render();

            GUI.EndGroup();
        }

    }



}
