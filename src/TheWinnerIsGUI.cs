using UnityEngine;

public class TheWinnerIsGUI : MonoBehaviour{
	
	public Vector2 buttonCenterVP; //relativo alla camera Main
	public Vector2 buttonExtendsVP;
	
	private Vector2 buttonULP;
	private Vector2 sizeP;
	
	public void Start(){
		// Same placement as the splash button, with y turned from viewport to GUI coordinates.
		buttonULP = Camera.main.ViewportToScreenPoint(new Vector3(buttonCenterVP.x-buttonExtendsVP.x, 1-buttonCenterVP.y-buttonExtendsVP.y ,0));
		sizeP = new Vector2(Screen.width*2*buttonExtendsVP.x, Screen.height*2*buttonExtendsVP.y);
	}
	
	public void OnGUI(){
		if(GUI.Button(new Rect(buttonULP.x,buttonULP.y , sizeP.x, sizeP.y),"IKA! \n (Replay)" )){
			// Replay reloads scene index 1, not the arena directly.
			Application.LoadLevel(1);
		}
	}
}
