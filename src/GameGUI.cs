/*
 * Singleton that writes game counters into NGUI labels found by name in Awake. GameManager pushes
 * each new value through the Set methods, which store it and refresh the matching label. Awake has
 * to run before GameManager.Start calls SetLives, because the label references are filled there.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour 
{
	public static GameGUI GG;
	
	private int Scores;
	private int Lives;
	private int TotalEnergyCell;
	private int FoundedEnergyCell;
	private int TotalBattery;
	private int FoundedBattery;
	
	private GameObject TextScores;
	private GameObject TextLives;
	private GameObject TextBattery;
	private GameObject TextBigBattery;
	
	void Awake() 
	{
		GG = this;
		
		TextScores = GameObject.Find("LabelScores");
		TextLives = GameObject.Find("LabelLives");
		TextBattery = GameObject.Find("LabelBatterie");
		TextBigBattery = GameObject.Find("LabelBigBatterie");
	}
	
	void Update () 
	{
	
	}
	
	public void SetScores(int Score) 
	{
		Scores = Score;
		TextScores.GetComponent<UILabel> ().text = Scores.ToString ();
	}
	
	public void SetLives(int Live) 
	{
		Lives = Live;
		TextLives.GetComponent<UILabel> ().text = Lives.ToString ();
	}
	
	public void SetBattery(int Battery) 
	{
		FoundedBattery = Battery;
		TextBattery.GetComponent<UILabel> ().text = FoundedBattery.ToString () ;
	}
	
	public void SetEnergyCell(int EnergyCell) 
	{
		FoundedEnergyCell = EnergyCell;
		TextBigBattery.GetComponent<UILabel> ().text = FoundedEnergyCell.ToString ();
		
		// Turns the count green at three cells, the same count LevelTeleporter waits for before it
		// arms itself.
		if (FoundedEnergyCell >= 3) 
		{
			TextBigBattery.GetComponent<UILabel>().color = Color.green;
		}
	}
	
	/// <summary>
	/// Only stores the totals; no label is updated here.
	/// </summary>
	public void SetTotalEnergyAndBattery(int Battery, int EnergyCell) 
	{
		TotalBattery = Battery;
		TotalEnergyCell = EnergyCell;
	}
	
}
