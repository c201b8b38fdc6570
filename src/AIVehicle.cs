/*
 * Holds a car's place number and the player's car, both set by Scene.Build.
 */
using UnityEngine;

public class AIVehicle : MonoBehaviour {
	public GameObject player;
	public int playerNumber;
}
