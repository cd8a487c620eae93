/*
 * On click, loads the scene whose build index follows the current one.
 */
using UnityEngine;

public class btn_LoadNextLevel : MonoBehaviour 
{
	void OnClick () 
	{
		int NextLevel = Application.loadedLevel + 1;
		Application.LoadLevel(NextLevel);
	}
}
