/*
 * Observer pattern for gameplay messages: observers register with a subject, and
 * SendGameplayMessage on the subject calls ExecuteRecivedMessage on each registered observer in
 * registration order.
 */
using System.Collections;
using UnityEngine;

public class IGameplaySubject : MonoBehaviour 
{
	public enum GAMEMESSAGE
	{
		GM_GAMESTART,
		GM_MAINSCREEN,
		GM_GAMEOVER_PRESENTATION_ENDED,
		GM_CARCRASH,
		GM_CAROVERCHECKPOINT,
		GM_TIMEXPIRED,
	}
	
	protected ArrayList m_aOGameObjects = new ArrayList();

	void Start () 
	{
	}
		
	void Update () 
	{
	}
	
	public virtual void SendGameplayMessage(GAMEMESSAGE iMessage, System.Object iArgs = null)
	{
		foreach(IObserverGameObject obs in m_aOGameObjects)
		{
			obs.ExecuteRecivedMessage(iMessage, iArgs);
		}
	}

	/// <summary>
	/// Duplicates are not checked, so an observer registered twice receives each message twice.
	/// </summary>
	public void Register(IObserverGameObject iOGo)
	{
		m_aOGameObjects.Add(iOGo);
	}
}

public abstract class IObserverGameObject : MonoBehaviour
{
	protected IGameplaySubject m_gsSubject;
	
	/// <summary>
	/// Finds the GameObject by name and takes its GameplayManager component. Register must run
	/// before SendGameplayMessage, which goes through m_gsSubject.
	/// </summary>
	protected void Register(string iGameObjectID)
	{
		GameObject lgoTemp = GameObject.Find(iGameObjectID);
		m_gsSubject = lgoTemp.GetComponent<GameplayManager>();
		m_gsSubject.Register(this);
	}
	
	protected void SendGameplayMessage(IGameplaySubject.GAMEMESSAGE iMessage, System.Object iArgs = null)
	{
		m_gsSubject.SendGameplayMessage(iMessage, iArgs);
	}
	
	public abstract void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, System.Object iArgs = null);
}
