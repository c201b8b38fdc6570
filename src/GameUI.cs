/*
 * Game state on the camera: mode, start and finish flags, and a lost-car count.
 */
using UnityEngine;

public class GameUI : MonoBehaviour {
	public GameMode gameMode;
	public bool gameStart, gameFinish;
	public int lostCars;
}
