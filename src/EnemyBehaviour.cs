using UnityEngine;
/// <summary>
/// Enemy behaviour.
/// Script to be attached to a game object.
/// State machine that describes the enemies.
/// States: Repository/Run/Hit/Destroyed
/// </summary>
public class EnemyBehaviour : MonoBehaviour {

    /// <summary>
    /// The animation sprite manager.
    /// </summary>
    private AnimationSpriteManager m_asmMgr;

    /// <summary>
    /// The animations.
    /// </summary>
    private AnimationSheet m_asWalk = new AnimationSheet("walk");
    private AnimationSheet m_asDead = new AnimationSheet("dead");

    /// <summary>
    /// The position of the GameObject.
    /// </summary>
    public Vector3 m_vCurrentPosition;
    /// <summary>
    /// The enemy runs from y = -190 up to m_vEndPosition.y = 50. At the default vertical speed of
    /// 10 units per second, that is 240 / 10 = 24 seconds.
    /// </summary>
    private Vector3 m_vStartPosition = new Vector3(0.0f, -190.0f, 0.1f);
    public Vector3 m_vEndPosition = new Vector3(0.0f, 50.0f, 0.1f);

    /// <summary>
    /// The x start positions.
    /// </summary>
    private static float m_fXCenterPosition = 0.0f;
    /// <summary>
    /// Left and right enemies drift toward x = 0 at 1.5 units per second. Over a 24-second run, a
    /// left enemy moves from -30 to about +6.
    /// </summary>
    private static float m_fXLeftPosition = -30.0f;
    private static float m_fXRightPosition = 30.0f;

    /// <summary>
    /// The duration of the hit state.
    /// </summary>
    private float m_fHitStateDuration = 0.5f; // in seconds

    /// <summary>
    /// The velocity.
    /// </summary>
    private Vector3 m_vHitLeftVelocity = new Vector3(-1.0f, -1.0f, 0.0f);
    /// <summary>
    /// The hit velocities are added once per frame and are not scaled by Time.deltaTime, so how far
    /// the enemy flies back depends on frame rate. At 60 fps over 0.5 s it moves about 30 units on
    /// y.
    /// </summary>
    private Vector3 m_vHitRightVelocity = new Vector3(1.0f, -1.0f, 0.0f);
    private Vector3 m_vHitCenterVelocity = new Vector3(0.0f, -1.0f, 0.0f);

    /// <summary>
    /// Keep track of the time.
    /// </summary>
    private float m_fTime;

    /// <summary>
    /// The enemy position when he's comming from a certain direction
    /// </summary>
    public enum ENEMYPOSITION
    {
        EP_RIGHT = 0,
        EP_LEFT,
        EP_CENTER
    }

    /// <summary>
    /// The STATE.
    /// </summary>
    public enum STATE
    {
        S_REPOSITORY = 0,
        S_RUN,
        S_HIT,
        S_DESTROYED
    }

    /// <summary>
    /// The run velocities.
    /// </summary>
    private float m_fVelocityX = 1.5f;
    private float m_fVelocityY = 10.0f;

    /// <summary>
    /// Gets or sets the start position.
    /// Used to set and get the enemy x position.
    /// The local position is the same.
    /// </summary>
    /// <value>The start position.</value>
    public Vector3 StartPosition
    {
        set { m_vStartPosition = value; }
        get { return m_vStartPosition; }
    }

    /// <summary>
    /// Gets or sets the velocity.
    /// </summary>
    /// <value>The velocity.</value>
    public float Velocity
    {
        // This sets only the vertical run speed. The horizontal drift stays at m_fVelocityX.
        set { m_fVelocityY = value; }
        get { return m_fVelocityY; }
    }

    /// <summary>
    /// The current state.
    /// </summary>
    private STATE m_enCurrentState;
    /// <summary>
    /// Gets or sets the current state.
    /// </summary>
    /// <value>The state of the current.</value>
    public STATE CurrentState
    {
        get { return m_enCurrentState; }
        set
        {
            // Assigning a state runs its entry action. S_HIT uses m_asmMgr, which only the
            // PositionType setter creates, so PositionType must be set first.
            m_enCurrentState = value;
            switch (m_enCurrentState)
            {
                case STATE.S_DESTROYED:
                    // Only the transform snaps back here. m_vCurrentPosition keeps its last value
                    // until PositionType is assigned again.
                    transform.position = m_vStartPosition;
                    break;
                case STATE.S_HIT:
                    m_asmMgr.SetAnimation(m_asDead, 1.0f, false);
                    // m_fTime holds the deadline. For example, a hit at Time.time 12.0 becomes
                    // S_DESTROYED after 12.5.
                    m_fTime = Time.time + m_fHitStateDuration;
                    break;
                case STATE.S_REPOSITORY:
                    break;
                case STATE.S_RUN:
                    break;
            }
        }
    }

    /// <summary>
    /// The position.
    /// </summary>
    private ENEMYPOSITION m_enPosition;

    /// <summary>
    /// Gets or sets the type of the position.
    /// </summary>
    /// <value>The type of the position.</value>
    public ENEMYPOSITION PositionType
    {
        get { return m_enPosition; }
        set {
            // Every assignment replaces the manager, so any animation state the previous one held
            // is discarded.
            this.m_asmMgr = new AnimationSpriteManager(this.gameObject);
            m_enPosition = value;
            // Clear the Animations sprite manager
            if (m_asmMgr == null)
            {
                Debug.DebugBreak();
            }
            else
            {
                m_asmMgr.ClearAnimation();
            }
            // clear the animation data structure for the walk animation
            this.m_asWalk.Clear();
            // clear the animation data structure for the dead animation
            this.m_asDead.Clear();
            // Both sheets are cleared before frames are added, so assigning the position again
            // does not append to the previous frames.
            switch (m_enPosition)
            {
                case ENEMYPOSITION.EP_CENTER:
                    m_vStartPosition.x = m_fXCenterPosition;
                    // set-up the center walk animation
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkCenter0);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkCenter1);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkCenter2);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkCenter3);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkCenter4);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkCenter5);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkCenter6);
                    
                    // set-up the center dead animation
                    this.m_asDead.AddTextureToAnimation(GameResources.TextureEnemyDeadCenter);
                    break;
                case ENEMYPOSITION.EP_LEFT:
                    m_vStartPosition.x = m_fXLeftPosition;
                    // set-up the left walk animation
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkLeft0);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkLeft1);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkLeft2);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkLeft3);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkLeft4);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkLeft5);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkLeft6);
                    
                    
                    // set-up the left dead animation
                    this.m_asDead.AddTextureToAnimation(GameResources.TextureEnemyDeadLeft);
                    break;
                case ENEMYPOSITION.EP_RIGHT:
                    // set-up the right walk animation
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkRight0);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkRight1);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkRight2);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkRight3);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkRight4);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkRight5);
                    this.m_asWalk.AddTextureToAnimation(GameResources.TextureEnemyWalkRight6);
                    
                     // set-up the right dead animation
                    this.m_asDead.AddTextureToAnimation(GameResources.TextureEnemyDeadRight);
                    m_vStartPosition.x = m_fXRightPosition;
                    break;
            }
            // set the walk animation
            if(m_asmMgr == null)
            {
                Debug.DebugBreak();
            }
            // The walk animation loops. The dead animation is set non-looping on entry to S_HIT.
            this.m_asmMgr.SetAnimation(m_asWalk, 0.3f, true);
            // set the startposition of the enemy
            m_vCurrentPosition = m_vStartPosition;
        }
    }

    /// <summary>
    /// Called on startup
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// Called on each game cycle.
    /// </summary>
    void Update()
    {
        // Only S_RUN advances the animation. S_REPOSITORY and S_DESTROYED do nothing per frame, so
        // a destroyed enemy waits at its start position until its state is changed from outside.
        switch (m_enCurrentState)
        {
            case STATE.S_RUN:
                UpdateRun();
                // Update the animations
                this.m_asmMgr.UpdateAnimation();
                break;
            case STATE.S_REPOSITORY:
                break;
            case STATE.S_HIT:
                if (Time.time > m_fTime)
                {
                    CurrentState = STATE.S_DESTROYED;
                }
                else
                {
                    switch (m_enPosition)
                    {
                        case ENEMYPOSITION.EP_LEFT:
                            transform.position += m_vHitLeftVelocity;
                            break;
                        case ENEMYPOSITION.EP_CENTER:
                            transform.position += m_vHitCenterVelocity;
                            break;
                        case ENEMYPOSITION.EP_RIGHT:
                            transform.position += m_vHitRightVelocity;
                            break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Updates the run.
    /// </summary>
    private void UpdateRun()
    {
        // The run ends on the first frame where y reaches or passes m_vEndPosition.y.
        if (m_vCurrentPosition.y < m_vEndPosition.y)
        {
            switch (m_enPosition)
            {
                case ENEMYPOSITION.EP_CENTER:
                    // do nothing
                    break;
                case ENEMYPOSITION.EP_LEFT:
                    m_vCurrentPosition.x += m_fVelocityX * Time.deltaTime;
                    break;
                case ENEMYPOSITION.EP_RIGHT:
                    m_vCurrentPosition.x -= m_fVelocityX * Time.deltaTime;
                    break;
            }
            m_vCurrentPosition.y += m_fVelocityY * Time.deltaTime;
            transform.position = m_vCurrentPosition;
        }
        else
        {
            // This writes the field directly and bypasses the CurrentState setter, so the S_HIT
            // entry actions do not run here.
            m_enCurrentState = STATE.S_HIT;
        }
    }
}
