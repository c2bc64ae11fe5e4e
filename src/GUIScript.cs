/*
 * Each GUI pass draws one bold yellow 30-point label: the preserved score model's text, followed
 * by whether the "trex" player is currently marked as saved from the tsunami.
 */
using UnityEngine;

public class GUIScript : MonoBehaviour{
	private ModelPunteggioGlobale modelPunteggioGlobale;

	// Use this for initialization
	void Start () {
		modelPunteggioGlobale = GameObject.FindGameObjectWithTag ("scriptToPreservare").GetComponent<ModelPunteggioGlobale> ();
		if (modelPunteggioGlobale == null) {
			Debug.LogError("modelPunteggioGlobale null");
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		displayPoints ();
	}

	private void displayPoints(){
		Rect pointsRectY = new Rect (10,10,32,32);
		GUIStyle myStyle = new GUIStyle ();
		myStyle.fontSize = 30;
		myStyle.fontStyle = FontStyle.Bold;
		myStyle.normal.textColor = Color.yellow;
		// The label rect begins where the 32-pixel box at (10,10) ends, so it sits at x 42, y 10
		// and is 60 by 32 pixels.
		Rect pointsRectT = new Rect (pointsRectY.xMax, pointsRectY.y, 60, 32);
		string s =  modelPunteggioGlobale.toString() + 
			GameObject.FindGameObjectWithTag("trex").GetComponent<PlayerScript>().salvatoDalTsunami;
		 
		GUI.Label (pointsRectT, s,myStyle);
	}
}
