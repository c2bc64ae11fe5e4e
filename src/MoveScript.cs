/*
 * Sets the body's velocity to speed times direction per axis, computed in Update and applied in
 * FixedUpdate; the defaults give (-200, 0).
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {
	Vector2 movement;
	Vector2 speed = new Vector2 (200, 10);
	
	public Vector2 direction = new Vector2(-1, 0);
	

	void Update() {
		movement = new Vector2 (speed.x * direction.x,speed.y * direction.y);
		
	}
	
	void FixedUpdate() {
		rigidbody2D.velocity = movement;
	}
}
