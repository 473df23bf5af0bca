/*
 * Gameplay subject that starts in the title-screen state and passes every message to its
 * registered observers through the base class; nothing here changes the state.
 */
using UnityEngine;

public class GameplayManager : IGameplaySubject 
{
	public enum GAMEPLAYSTATE 
	{
		GPS_INTRO,
		GPS_TITLESCREEN,
		GPS_GAMERUN,
		GPS_CARCRASHED_ANIMATION,
		GPS_TIMEISUP_ANIMATION,
		GPS_GAMEOVER
	}
	
	GAMEPLAYSTATE m_enGameplayState = GAMEPLAYSTATE.GPS_TITLESCREEN;
	
	public GAMEPLAYSTATE CurrentState { get { return m_enGameplayState; }}
	
	void Start () 
	{
	}
		
	void Update () 
	{
	}
	
	void PerformUpdateGameOverState()
	{
	}
	
	public override void SendGameplayMessage (IGameplaySubject.GAMEMESSAGE iMessage, System.Object iArgs = null)
	{
		base.SendGameplayMessage(iMessage, iArgs);
	}
}
