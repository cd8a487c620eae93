/*
 * Each frame, places this object half a unit above its target; with no target, it takes the
 * Player-tagged object and follows it from the next frame.
 */
using UnityEngine;

public class FolowMe : MonoBehaviour
{
	public Transform TargetFolowObjekt;
	
	void Update () 
	{
		if (TargetFolowObjekt) 
		{
			Vector3 HightFix = TargetFolowObjekt.position+ new Vector3(0f, 0.5f, 0f);
			gameObject.transform.position = HightFix;
		}
		else if (GameObject.FindGameObjectWithTag("Player")) 
		{
			TargetFolowObjekt = GameObject.FindGameObjectWithTag("Player").transform;
		}
	}
}
