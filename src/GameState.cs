/*
 * Lists the game states as an enum with explicit values 0 to 6.
 */
using UnityEngine;

public enum GameState
{
	playing = 0,
	gewonnen = 1,
	gewonnenGame = 2,
	gewonnenLite = 3,
	verlohren = 4,
	pause = 5,
	mainmenu = 6,
}
