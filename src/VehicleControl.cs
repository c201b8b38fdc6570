/*
 * Marks whether a car is the player's; Scene.Build sets it only at place zero.
 */
using UnityEngine;

public class VehicleControl : MonoBehaviour {
	public bool player;
}
