/*
 * On click, loads build index 1, which btn_loadLevel never locks.
 */
using UnityEngine;

public class btn_NewGame : MonoBehaviour 
{
	void OnClick () 
	{
		Application.LoadLevel(1);
	}
}
