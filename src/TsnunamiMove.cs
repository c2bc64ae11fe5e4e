/*
 * Slides the object along x on a parabola for animationSpeed seconds, then destroys it.
 */
using UnityEngine;

public class TsnunamiMove : MonoBehaviour {
	
	private float b;
	private float c;
	private bool isWaving;
	private float t;
	
	private Vector3 initialPosition;
	
	public float animationSpeed = 1f;
	public float a = 1f;
	
	public void doWave(Vector3 p0){
		// Destruction is timed to the end of the animation.
		Destroy(gameObject, animationSpeed);
		isWaving = true;
		initialPosition = gameObject.transform.position;
		// compute coefficient before wave
		b = -a*animationSpeed;
		c = 0;
		t = 0;
	}
	
	void Update () {
		if(isWaving){
			if(t <= animationSpeed){
				// Because b = -a*T, the offset a*t*(t-T) is 0 at the start and at the end. With a
				// = 1 and T = 1 it reaches its minimum of -0.25 at t = 0.5.
				gameObject.transform.position = new Vector3(a*t*t+b*t+c + initialPosition.x, gameObject.transform.position.y, gameObject.transform.position.z);
				t += Time.deltaTime;
			}else{
				isWaving = false;
			}
		}
	}
}
