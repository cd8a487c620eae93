/*
 * Drives NGUI panels from GameManager's gameState. At start it hides every panel except the two
 * side controls, then polls the state each frame for pause, loss and win. Time scale is re-applied
 * every frame while a state holds, so while gameState stays pause, time goes back to zero whatever
 * UnPaused set.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour 
{
	public static MenuManager MMM;
	
	public GameObject PausePanel;
	public GameObject StartPausePanel;
	
	public GameObject TeleporterPanel;
	public GameObject StartTeleporterPanel;
	
	public GameObject GameOverPanel;
	public GameObject StartGemeOverPanel;
	
	public GameObject TeleporterPanelLite;
	
	public GameObject FoundBall;
	public GameObject FoundBallJump;
	
	public GameObject GuiLeft;
	public GameObject GuiRight;

	// Use this for initialization
	void Start () 
	{
		NGUITools.SetActive (PausePanel, false);
		NGUITools.SetActive (TeleporterPanel, false);
		NGUITools.SetActive (TeleporterPanelLite, false);
		NGUITools.SetActive (GameOverPanel, false);
		NGUITools.SetActive (FoundBall, false);
		NGUITools.SetActive (FoundBallJump, false);
		NGUITools.SetActive (GuiLeft, true);
		NGUITools.SetActive (GuiRight, true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Holding the Pause button also freezes time and shows the panel, but it does not change
		// gameState.
		if (Input.GetButton("Pause") || GameManager.GM.gameState == GameState.pause) 
		{
			Time.timeScale = 0f;
			NGUITools.SetActive (PausePanel, true);
		}
		if (GameManager.GM.gameState == GameState.verlohren) 
		{
			Time.timeScale = 0f;
			NGUITools.SetActive (GameOverPanel, true);
		}
		// The full-game end and the lite end both show the lite teleporter panel with time
		// running; plain gewonnen has no branch here, since LevelTeleporter opens its own panel.
		if (GameManager.GM.gameState == GameState.gewonnenGame) 
		{
			Time.timeScale = 1f;
			NGUITools.SetActive (TeleporterPanelLite, true);
		}
		
		if (GameManager.GM.gameState == GameState.gewonnenLite) 
		{
			Time.timeScale = 1f;
			NGUITools.SetActive (TeleporterPanelLite, true);
		}
	}
	
	/// <summary>
	/// Does nothing when test is false; the found-ball and lite panels are not closed here.
	/// </summary>
	public void UnPaused(bool test)
    {
	    if (test) 
		{
        	NGUITools.SetActive(PausePanel, false);
        	NGUITools.SetActive(TeleporterPanel, false);
        	NGUITools.SetActive(GameOverPanel, false);

        	Time.timeScale = 1f;
     	}
	}

}
