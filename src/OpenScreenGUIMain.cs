/*
 * Title-screen controller whose public handlers are wired to menu buttons. Start shows the loading
 * panel, hides the menu panels, loads game resources and sets up a hidden banner. The mode
 * handlers either load the gameplay scene or switch to the level-selection panel.
 */
using UnityEngine;

public class OpenScreenGUIMain : IGameplaySubject 
{
	public GameObject	m_guiPanelMainMenuPanel;
	public GameObject	m_guiLevelSelectionPanel;
	public GameObject	m_guiFirstPlaceLabel;
	public GameObject   m_guiSecondPlaceLabel;
	public GameObject	m_guiThirdPlaceLabel;
	public GameObject   m_guiTitleScreen;
	public GameObject   m_guiBackground;
	public GameObject   m_guiSoundButton;
	public GameObject	m_guiBackButton;
	public GameObject	m_guiLoadingPanel;
	
	void Start () 
	{
		NGUITools.SetActive(m_guiLoadingPanel, true);
		
		NGUITools.SetActive(m_guiPanelMainMenuPanel, false);
		NGUITools.SetActive(m_guiLevelSelectionPanel, false);
		NGUITools.SetActive(m_guiBackground, false);
		NGUITools.SetActive(m_guiSoundButton, false);
		NGUITools.SetActive(m_guiTitleScreen, false);

		// Load Resources  
		GameResources.LoadResources();

		// Init banner
		BannerAdsManager.InitBannerSystem();
		BannerAdsManager.ShowBanner(false, false);
	}

	void Update () 
	{
	}

	public void OnFacebookIconClick()
	{
		Application.OpenURL("fb://page/100000000000001");
	}
	
	public void OnTwitterIconClick()
	{
		Application.OpenURL("twitter://user?user_id=1000000001");
	}

	public void OnLeaderboardIconClick()
	{		
		// The platform UI opens only when the settings flag allows Google Play Services; otherwise
		// the click does nothing.
		if(StaticGameSettings.CanUseGooglePlayServices)
		{
			GooglePlayManager.Instance.ShowLeaderBoardsUI();
		}
	}
	
	public void OnAchievementsIconClick()
	{
		if(StaticGameSettings.CanUseGooglePlayServices)
		{
			GooglePlayManager.Instance.ShowAchievementsUI();
		}
	}
	
	public void OnEndlessModeClick()
	{
		// The static flag is set before the scene load, so the loaded scene can read the chosen
		// mode.
		StaticGameSettings.EndlessMode = true;
		Application.LoadLevel("level");

	}
	
	public void OnLevelModeClick()
	{
		StaticGameSettings.EndlessMode = false;

		// Stays in this scene, swapping the main menu for level selection and showing the back
		// button.
		NGUITools.SetActive(m_guiPanelMainMenuPanel, false);
		NGUITools.SetActive(m_guiLevelSelectionPanel, true);
		NGUITools.SetActive(m_guiSoundButton, false);
		NGUITools.SetActive(m_guiTitleScreen, false); 
		NGUITools.SetActive(m_guiBackButton, true);
	}
	
	public override void SendGameplayMessage(IGameplaySubject.GAMEMESSAGE iMessage, System.Object iArgs = null)
	{
		base.SendGameplayMessage(iMessage, iArgs);
	}
}
