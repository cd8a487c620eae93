/*
 * Freezes time and shows PauseMenu without changing GameManager's state.
 */
using UnityEngine;

public class btn_Pause : MonoBehaviour 
{
	public GameObject PauseMenu;
	
	void OnClick ()
	{
		Time.timeScale = 0f;
		NGUITools.SetActive(PauseMenu, true);
	}
}
