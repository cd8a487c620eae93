/*
 * On click, swaps the current ball for the standard kind, 1.
 */
using UnityEngine;

public class btn_SelectStandardBall : MonoBehaviour 
{
	void OnClick () 
	{
		GameManager.GM.ChangeBall (1);
	}
}
