using UnityEngine;

public class SplashScreenGUI : MonoBehaviour{
	
	public Vector2 buttonCenterVP; //relativo alla camera Main
	public Vector2 buttonExtendsVP;
	
	private Vector2 buttonULP;
	private Vector2 sizeP;
	
	public void Start(){
		// Viewport rect to screen pixels. OnGUI counts y from the top while viewport y counts from
		// the bottom, so the top edge is taken from 1.
		buttonULP = Camera.main.ViewportToScreenPoint(new Vector3(buttonCenterVP.x-buttonExtendsVP.x, 1-buttonCenterVP.y-buttonExtendsVP.y ,0));
		sizeP = new Vector2(Screen.width*2*buttonExtendsVP.x, Screen.height*2*buttonExtendsVP.y);
	}
	
	public void OnGUI(){
		if(GUI.Button(new Rect(buttonULP.x,buttonULP.y , sizeP.x, sizeP.y),"Gioca a questo fantastico\n epicissimerro gioco!" )){
			// Scene index 1 must be the next screen in the build settings.
			Application.LoadLevel(1);
		}
	}
}
