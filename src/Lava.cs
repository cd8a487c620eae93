using UnityEngine;

/// <summary>
/// Scrolls the main texture horizontally at a constant rate.
/// </summary>
public class Lava : MonoBehaviour {
	
	public float speed = 5f;
	
	// Update is called once per frame
	void Update () 
	{
		// Offset grows with Time.time, e.g. after 2 s at speed 5 the offset is 10.
		renderer.material.SetTextureOffset ("_MainTex", new Vector2 (Time.time * speed, 0f));
	}
}
