/*
 * Moves a spawned prefab along a curve for animationTime seconds, then destroys it; on destruction
 * it sets the linked GameHandler's hasToDoRunObiettivo so the next objective starts.
 */
using UnityEngine;

public class IkaScript : MonoBehaviour {
	public float animationTime = 1.7f;
	
	public float yyTranslateConst = -1f;

	public float yxTranslateConst = .5f;
	public float yLamba =  1f;
	
	public float zLimitConst = -4f;
	public float zlamba = .5f;
	public float sinusoidFrequency = 1f; //hertz
	
	public float scaleFactor = 1f;
	
	private float timer = 0f;
	
	public float xConst = 0f;
	
	public GameHandler gameHandler;
	
	private float fx,fy,fz;
	private float scale;
		
	public void Start(){
		Destroy (this.gameObject, animationTime);
		this.timer = 0f;
	}
	
	public void Update(){
		
		if (this.timer <= animationTime) {
			fx = xConst;
			// x stays fixed, y grows exponentially and z swings around zLimitConst with a decaying
			// sine; at timer 0 with the defaults, y = e^-0.5 + 1 ≈ 1.61 and z = -4.
			fy = Mathf.Exp(yLamba * (timer - yxTranslateConst)) - yyTranslateConst;
			fz = (float) (zLimitConst - Mathf.Exp(-zlamba*timer) * System.Math.Sin(2*Mathf.PI * sinusoidFrequency * timer));
			
			
			this.gameObject.transform.position = new Vector3(fx,fy,fz);
			
			// Scale tracks the z distance from the main camera; for example, with the camera at z
			// -10 and the object at -4 the scale is 6.
			scale = scaleFactor*Mathf.Abs(Camera.main.transform.position.z - this.gameObject.transform.position.z);
			this.gameObject.transform.localScale = new Vector3(scale,scale,1);
		}
		this.timer += Time.deltaTime;

	}
	
	public void OnDestroy(){
		if (gameHandler != null) {
			gameHandler.hasToDoRunObiettivo = true;
		}
	}
}
