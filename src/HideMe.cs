/*
 * Hides this object's renderer when the scene starts.
 */
using UnityEngine;

public class HideMe : MonoBehaviour 
{
	void Start () 
	{
		gameObject.renderer.enabled = false;
	}
}
