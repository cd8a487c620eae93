/*
 * Quits the application on NGUI click; the editor ignores Application.Quit.
 */
using UnityEngine;

public class btn_AppExit : MonoBehaviour 
{
	void OnClick() 
	{
		Application.Quit ();
	}
	
}
