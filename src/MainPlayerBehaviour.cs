/*
 * Drives a touch-controlled player sprite. Start fills five animation sheets with frame textures
 * and registers them with an AnimationSpriteManager. Each Update then reads the primary mouse
 * button. A fresh press starts a left, front or right attack, chosen by which third of the screen
 * was touched, and sets two timers: one gates the next attack and one gates the return to idle.
 * Setting CurrentStatus to PS_HITTED switches to the dead sheet and blocks attacks.
 */
using UnityEngine;

public class MainPlayerBehaviour : MonoBehaviour 
{	
	public enum PLAYERSTATUS
	{
		PS_IDLE,
		PS_HITTED,
		PS_FRONT_ATTACK,
		PS_LEFT_ATTACK,
		PS_RIGHT_ATTACK
	}
		
	float m_fActionTime = 0.2f;
	PLAYERSTATUS m_enCurrentStatus;
	
	float m_fLeftIntervalBegin;
	float m_fLeftIntervalEnd;
	
	float m_fCenterIntervalBegin;
	float m_fCenterIntervalEnd;
	
	float m_fRightIntervalBegin;
	float m_fRightIntervalEnd;
	
	/// <summary>
	/// An attack sets this to false and a release sets it to true, so holding the button fires only
	/// one attack.
	/// </summary>
	bool m_bTouchReleased = true;
	
	float m_fNextTime;	
	
	AnimationSpriteManager m_asmMgr;
	
	AnimationSheet m_asIdleAn = new AnimationSheet("idle");   
	AnimationSheet m_asHitLeftAn = new AnimationSheet("leftattack");
	AnimationSheet m_asHitRightAn = new AnimationSheet("rightattack");
	AnimationSheet m_asHitCenterAn = new AnimationSheet("centerattack");
	AnimationSheet m_asDeadAn = new AnimationSheet("dead");
	
	float m_fIdleAnDur = 1.0f;
	
	/// <summary>
	/// Cooldown between attacks: a press at t = 10 allows the next attack after t = 10.3, while
	/// idle may resume after t = 10.2.
	/// </summary>
	float m_fAttackingTimeDuration = 0.3f;
	float m_fAttackingTime = 0.0f;
	
    /// <summary>
    /// Writing PS_HITTED also starts the dead sheet for 1 second through m_asmMgr. That field is
    /// null until Start runs, so the status must not be set to PS_HITTED before then.
    /// </summary>
    public PLAYERSTATUS CurrentStatus 
	{
		get{ return m_enCurrentStatus;}
		set
		{ 
			m_enCurrentStatus = value; 
			
			if(value == PLAYERSTATUS.PS_HITTED)
			{
				m_asmMgr.SetAnimation(m_asDeadAn, 1.0f, false);
			}
		}
	}
		
	
	/// <summary>
	/// Frame counts are idle 9, center 12, left 10 and right 11, and the dead sheet holds six
	/// copies of one texture. All five sheets are registered before the idle sheet starts.
	/// </summary>
	void Start () 
	{
		m_asmMgr = new AnimationSpriteManager(this.gameObject);
		
		m_asIdleAn.AddTextureToAnimation(GameResources.TextureProtIdle0);
		m_asIdleAn.AddTextureToAnimation(GameResources.TextureProtIdle1);
		m_asIdleAn.AddTextureToAnimation(GameResources.TextureProtIdle2);
		m_asIdleAn.AddTextureToAnimation(GameResources.TextureProtIdle3);
		m_asIdleAn.AddTextureToAnimation(GameResources.TextureProtIdle4);
		m_asIdleAn.AddTextureToAnimation(GameResources.TextureProtIdle5);
		m_asIdleAn.AddTextureToAnimation(GameResources.TextureProtIdle6);
		m_asIdleAn.AddTextureToAnimation(GameResources.TextureProtIdle7);
		m_asIdleAn.AddTextureToAnimation(GameResources.TextureProtIdle8);
		
		m_asHitCenterAn.AddTextureToAnimation(GameResources.TextureProtAttackingCenter0);
		m_asHitCenterAn.AddTextureToAnimation(GameResources.TextureProtAttackingCenter1);
		m_asHitCenterAn.AddTextureToAnimation(GameResources.TextureProtAttackingCenter2);
		m_asHitCenterAn.AddTextureToAnimation(GameResources.TextureProtAttackingCenter3);
		m_asHitCenterAn.AddTextureToAnimation(GameResources.TextureProtAttackingCenter4);
		m_asHitCenterAn.AddTextureToAnimation(GameResources.TextureProtAttackingCenter5);
		m_asHitCenterAn.AddTextureToAnimation(GameResources.TextureProtAttackingCenter6);
		m_asHitCenterAn.AddTextureToAnimation(GameResources.TextureProtAttackingCenter7);		
		m_asHitCenterAn.AddTextureToAnimation(GameResources.TextureProtAttackingCenter8);
		m_asHitCenterAn.AddTextureToAnimation(GameResources.TextureProtAttackingCenter9);
		m_asHitCenterAn.AddTextureToAnimation(GameResources.TextureProtAttackingCenter10);
		m_asHitCenterAn.AddTextureToAnimation(GameResources.TextureProtAttackingCenter11);
		
		m_asHitLeftAn.AddTextureToAnimation(GameResources.TextureProtAttackingLeft0);
		m_asHitLeftAn.AddTextureToAnimation(GameResources.TextureProtAttackingLeft1);
		m_asHitLeftAn.AddTextureToAnimation(GameResources.TextureProtAttackingLeft2);
		m_asHitLeftAn.AddTextureToAnimation(GameResources.TextureProtAttackingLeft3);
		m_asHitLeftAn.AddTextureToAnimation(GameResources.TextureProtAttackingLeft4);
		m_asHitLeftAn.AddTextureToAnimation(GameResources.TextureProtAttackingLeft5);
		m_asHitLeftAn.AddTextureToAnimation(GameResources.TextureProtAttackingLeft6);
		m_asHitLeftAn.AddTextureToAnimation(GameResources.TextureProtAttackingLeft7);
		m_asHitLeftAn.AddTextureToAnimation(GameResources.TextureProtAttackingLeft8);
		m_asHitLeftAn.AddTextureToAnimation(GameResources.TextureProtAttackingLeft9);
		
		m_asHitRightAn.AddTextureToAnimation(GameResources.TextureProtAttackingRight0);
		m_asHitRightAn.AddTextureToAnimation(GameResources.TextureProtAttackingRight1);
		m_asHitRightAn.AddTextureToAnimation(GameResources.TextureProtAttackingRight2);
		m_asHitRightAn.AddTextureToAnimation(GameResources.TextureProtAttackingRight3);
		m_asHitRightAn.AddTextureToAnimation(GameResources.TextureProtAttackingRight4);
		m_asHitRightAn.AddTextureToAnimation(GameResources.TextureProtAttackingRight5);
		m_asHitRightAn.AddTextureToAnimation(GameResources.TextureProtAttackingRight6);
		m_asHitRightAn.AddTextureToAnimation(GameResources.TextureProtAttackingRight7);
		m_asHitRightAn.AddTextureToAnimation(GameResources.TextureProtAttackingRight8);
		m_asHitRightAn.AddTextureToAnimation(GameResources.TextureProtAttackingRight9);
		m_asHitRightAn.AddTextureToAnimation(GameResources.TextureProtAttackingRight10);


		m_asDeadAn.AddTextureToAnimation(GameResources.TextureProtDead0);
		m_asDeadAn.AddTextureToAnimation(GameResources.TextureProtDead0);
		m_asDeadAn.AddTextureToAnimation(GameResources.TextureProtDead0);
		m_asDeadAn.AddTextureToAnimation(GameResources.TextureProtDead0);
		m_asDeadAn.AddTextureToAnimation(GameResources.TextureProtDead0);
		m_asDeadAn.AddTextureToAnimation(GameResources.TextureProtDead0);
		
		
		m_asmMgr.AddAnimation(m_asIdleAn);
		m_asmMgr.AddAnimation(m_asHitCenterAn);
		m_asmMgr.AddAnimation(m_asHitLeftAn);
		m_asmMgr.AddAnimation(m_asHitRightAn);
		m_asmMgr.AddAnimation(m_asDeadAn);
		
		// Screen.width / 3 is integer division done before widening to float. A width of 1000
		// gives 333, so the thirds span 0-333, 333-666 and 666-999.
		m_fLeftIntervalEnd = m_fLeftIntervalBegin + Screen.width / 3;		
		m_fCenterIntervalBegin = m_fLeftIntervalEnd;
		m_fCenterIntervalEnd = m_fLeftIntervalEnd + Screen.width / 3;		
		m_fRightIntervalBegin = m_fCenterIntervalEnd;
		m_fRightIntervalEnd = m_fRightIntervalBegin + Screen.width / 3;					
		
		m_asmMgr.SetAnimation(m_asIdleAn, m_fIdleAnDur, true);		
	}
	
	void Update () 
	{
		// Input runs first so that an attack started this frame has already pushed m_fNextTime
		// forward before the idle check below.
		UpdateControls();
		
		// Idle resumes only after the action window has passed and the manager reports that its
		// sheet has ended. The field is written directly, so this also turns PS_HITTED back into
		// PS_IDLE.
		if(Time.time > m_fNextTime && m_asmMgr.IsAnimationEnded == true)
		{
			m_enCurrentStatus = PLAYERSTATUS.PS_IDLE;
			m_asmMgr.SetAnimation(m_asIdleAn, m_fIdleAnDur, true);
		}
		
		m_asmMgr.UpdateAnimation();
	}
	
	void UpdateControls()
	{
		
		if(Input.GetMouseButton(0) == true && Time.time > m_fAttackingTime && CurrentStatus != PLAYERSTATUS.PS_HITTED && m_bTouchReleased)
		{
			m_bTouchReleased = false;
			
			m_fAttackingTime = Time.time + m_fAttackingTimeDuration;
			
			// Utils compares strictly against width / 3 and width / 3 * 2. An x exactly on a
			// boundary, such as 300 on a 900-pixel screen, matches no branch: no sheet starts and
			// the status keeps its old value, yet both timers are still set.
			if(Utils.IsTouchingLeftScreen(Input.mousePosition.x))
			{
				m_enCurrentStatus = PLAYERSTATUS.PS_LEFT_ATTACK;
				m_asmMgr.SetAnimation(m_asHitLeftAn, 0.45f, false);
			}			
			else if(Utils.IsTouchingCenterScreen(Input.mousePosition.x))
			{
				m_enCurrentStatus = PLAYERSTATUS.PS_FRONT_ATTACK;
				m_asmMgr.SetAnimation(m_asHitCenterAn, 0.45f, false);
			}			
			else if(Utils.IsTouchingRightScreen(Input.mousePosition.x))
			{
				m_enCurrentStatus = PLAYERSTATUS.PS_RIGHT_ATTACK;
				m_asmMgr.SetAnimation(m_asHitRightAn, 0.45f, false);
			}
			
			m_fNextTime = Time.time + m_fActionTime;
		}
		
		// This check runs every frame, even when no attack fired, so the next press is re-armed.
		if(Input.GetMouseButtonUp(0) == true)
		{
			m_bTouchReleased = true;
		}
	}
}
