/*
 * On click, swaps the current ball for the speed kind, 3.
 */
using UnityEngine;

public class btn_SelectSpeedBall : MonoBehaviour 
{
	void OnClick () 
	{
		GameManager.GM.ChangeBall (3);
	}
}
