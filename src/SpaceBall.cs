/*
 * Re-enables jumping in the same object's MyInput on any collision, whatever it hits.
 */
using UnityEngine;

public class SpaceBall : MonoBehaviour {
	bool IsGrounded = true;
	void Update () {}
	void OnCollisionEnter(Collision ColBoden){
				Debug.Log("Boden berührt");
				IsGrounded = true;
		GetComponent<MyInput>().Jumping=true;

	}


}
