using UnityEngine;

/// <summary>
/// Saves and loads values in PlayerPrefs; a bool is kept as 1 or 0.
/// </summary>
public class SaveMe 
{
	public static void SaveInt(string Key, int Value) 
	{
		PlayerPrefs.SetInt(Key, Value);
	}
	
	public static int LoadInt(string Key) 
	{
		return PlayerPrefs.GetInt(Key);
	}
	
	public static void SaveBool(string Key, bool Value) 
	{
		PlayerPrefs.SetInt(Key, Value ? 1 : 0);
	}
	
	public static bool LoadBool(string Key) 
	{
		return PlayerPrefs.GetInt(Key) == 1;
	}
}
