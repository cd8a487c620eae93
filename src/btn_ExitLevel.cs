/*
 * Freezes time and loads scene index 0; the frozen time scale carries into that scene.
 */
using UnityEngine;

public class btn_ExitLevel : MonoBehaviour 
{
	void OnClick () 
	{
		Time.timeScale = 0f;
		Application.LoadLevel(0);
	}
	
}
