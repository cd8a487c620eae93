/*
 * Restores time and hides the pause panel and both found-ball panels, which are looked up by name;
 * GameObject.Find returns only active objects.
 */
using UnityEngine;

public class btn_ResumeLevel : MonoBehaviour 
{
	void OnClick () 
	{
		Time.timeScale = 1f;
		GameObject Pausepanel = GameObject.Find ("Panel_Pause");
		GameObject FoundBallPanel = GameObject.Find ("Panel_Ballgefunden");
		GameObject FoundBallJump = GameObject.Find ("Panel_BallgefundenJump");
		
		NGUITools.SetActive(Pausepanel, false);
		NGUITools.SetActive(FoundBallPanel, false);
		NGUITools.SetActive(FoundBallJump, false);
	}

}
