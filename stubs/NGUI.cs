// Stand-in for the NGUI interface library: the widgets and the helper that the scripts call. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
	public Color color;
}

public class UISprite : MonoBehaviour
{
	public Color color;
}

public class UIButton : MonoBehaviour { }

public static class NGUITools
{
	// Does nothing for a missing object.
	public static void SetActive(GameObject go, bool state)
	{
		if (go) go.SetActive(state);
	}
}
