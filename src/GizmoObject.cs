/*
 * Draws editor gizmos for the object: a two-unit ray along its local forward axis, then a cube of
 * side GSize placed and rotated with the object.
 */
using UnityEngine;


public class GizmoObject : MonoBehaviour {
	
	// Gizmo icon settings
	public Color GColor = Color.white;
	public float GSize = 1.0f;

	void OnDrawGizmos () {
		Gizmos.color = GColor;      	
		Vector3 Direction = transform.TransformDirection(Vector3.forward) * 2;//your direction vector
		Gizmos.DrawRay (transform.position, Direction);
		
		Matrix4x4 rotationMatrix = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
		Gizmos.matrix = rotationMatrix;


		Gizmos.DrawCube (Vector3.zero, Vector3.one * GSize);	
	
	}
}
