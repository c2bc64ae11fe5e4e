/*
 * Puts the victory object of the podium leader at the world origin, and on destroy removes the
 * carried-over score object.
 */
using UnityEngine;
using System.Linq;

public class WinnerImageHelper : MonoBehaviour {
	
	
	private const string MODEL_PUNTEGGIO_GLOBAL_GO_TAG = "scriptToPreservare";
	
	
	private ModelPunteggioGlobale modelPunteggioGlobale;
	
	
	public void Start () {
		modelPunteggioGlobale = GameObject.FindGameObjectWithTag(MODEL_PUNTEGGIO_GLOBAL_GO_TAG).GetComponent<ModelPunteggioGlobale>();
		
		// First() throws if the podium is empty. Find returns null if no object named "victory_"
		// plus that name exists.
		GameObject.Find("victory_" + modelPunteggioGlobale.getPodio().First()).transform.position = new Vector3(0,0,0);
	}
	
	
	public void OnDestroy(){
		if(modelPunteggioGlobale != null){
			// Removes the object that carries the global score, so its ModelPunteggioGlobale does
			// not outlive this scene.
			Destroy(modelPunteggioGlobale.gameObject);
		}
	}
}
