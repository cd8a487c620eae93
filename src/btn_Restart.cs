/*
 * Reloads the current scene, so GameManager.Start resets its counts.
 */
using UnityEngine;

public class btn_Restart : MonoBehaviour 
{
	void OnClick ()
	{
		Application.LoadLevel (Application.loadedLevel);
	}
}
