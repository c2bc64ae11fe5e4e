/*
 * Draws one score bar per character, plus an overlay, all stacked on the same viewport rect. Each
 * frame it scales every bar to the character's share of GameHandler.pointsToWin and moves that
 * character's icon to the end of the bar. It also orders the bars and icons in depth by podium
 * rank. Scores and the podium come from the ModelPunteggioGlobale on the object tagged
 * "scriptToPreservare". Awake must find that model before Update reads it.
 */
using UnityEngine;
using System.Collections.Generic;

public class PunteggioBarScript : MonoBehaviour {

	/// <summary>
	/// Viewport units. x is treated as the horizontal centre of the bar, y as its bottom, and width
	/// and height as its full size.
	/// </summary>
	public Rect punteggioBarMaxBoundsViewPort;
	private int pixelStartPunteggioBar;
	private int pixelInPunteggioBar;
	public GameObject nonninaBar;
	public GameObject trexBar;
	public GameObject polpoBar;
	public GameObject nonninaIcon;
	public GameObject trexIcon;
	public GameObject polpoIcon;
	public GameObject overlayer;
	
	private GUITexture overlayerTexture;
	private GUITexture nonninaBarTexture;
	private GUITexture trexBarTexture;
	private GUITexture polpoBarTexture;
	
	private ModelPunteggioGlobale modelPunteggioGlobale;
	
	private float iconHeight;
	
	public void Awake(){
		modelPunteggioGlobale = GameObject.FindGameObjectWithTag("scriptToPreservare").GetComponent<ModelPunteggioGlobale>();
		if(modelPunteggioGlobale == null){
			// Fails at load time instead of throwing on every Update.
			throw new UnityException("modelPunteggioGlobale null");
		}
		nonninaBarTexture = nonninaBar.GetComponent<GUITexture>();
		polpoBarTexture = polpoBar.GetComponent<GUITexture>();
		trexBarTexture = trexBar.GetComponent<GUITexture>();
		overlayerTexture = overlayer.GetComponent<GUITexture>();
	}
	
	public void Start () {
		//*************bars******************
		nonninaBar.transform.position = new Vector3(punteggioBarMaxBoundsViewPort.x, punteggioBarMaxBoundsViewPort.y,0);
		nonninaBar.transform.localScale = new Vector3(punteggioBarMaxBoundsViewPort.width, punteggioBarMaxBoundsViewPort.height, 1);
		
		trexBar.transform.position = new Vector3(punteggioBarMaxBoundsViewPort.x, punteggioBarMaxBoundsViewPort.y,0);
		trexBar.transform.localScale = new Vector3(punteggioBarMaxBoundsViewPort.width, punteggioBarMaxBoundsViewPort.height, 1);
		
		polpoBar.transform.position = new Vector3(punteggioBarMaxBoundsViewPort.x, punteggioBarMaxBoundsViewPort.y,0);
		polpoBar.transform.localScale = new Vector3(punteggioBarMaxBoundsViewPort.width, punteggioBarMaxBoundsViewPort.height, 1);
		//***********4 overlayer*************
		overlayerTexture.transform.position = new Vector3(punteggioBarMaxBoundsViewPort.x, punteggioBarMaxBoundsViewPort.y,0);
		overlayerTexture.transform.localScale = new Vector3(punteggioBarMaxBoundsViewPort.width, punteggioBarMaxBoundsViewPort.height, 1);
		
		
		// Bar length in pixels. On an 800 px wide screen with width 0.5 this is 400.
		pixelInPunteggioBar = (int)(Screen.width * punteggioBarMaxBoundsViewPort.width);
		// Left edge of the bar in pixels, taken from its centre. With x 0.5 and width 0.5 on 800
		// px this gives 800 * 0.25 = 200.
		pixelStartPunteggioBar = (int)(Screen.width * ( punteggioBarMaxBoundsViewPort.x - punteggioBarMaxBoundsViewPort.width/2));
		
		// Top edge of the rect in pixels, where the icons sit. The int cast drops the fraction
		// before the value is stored as a float.
		iconHeight = (int)(Screen.height * (punteggioBarMaxBoundsViewPort.y + punteggioBarMaxBoundsViewPort.height));
	}
	
	private int getPunteggioToWin(){
		return GameObject.FindGameObjectWithTag("globalScripts").GetComponent<GameHandler>().pointsToWin;
	}
	
	public void Update () {
		// The score share times the bar length, minus the whole length, so the value runs from
		// -length at zero points to 0 at pointsToWin. With 30 of 60 points and length 400 this
		// gives 200 - 400 = -200.
		int punteggioNonnina = (int)((0.0f+modelPunteggioGlobale.getPunteggio("nonnina"))/getPunteggioToWin() * pixelInPunteggioBar) - pixelInPunteggioBar;
		int punteggioPolpo = (int)((0.0f+modelPunteggioGlobale.getPunteggio("polpo"))/getPunteggioToWin() * pixelInPunteggioBar) - pixelInPunteggioBar;
		int punteggioTrex = (int)((0.0f+modelPunteggioGlobale.getPunteggio("trex"))/getPunteggioToWin() * pixelInPunteggioBar) - pixelInPunteggioBar;
		
		List<string> podio = modelPunteggioGlobale.getPodio();
		
		
		// Depth per name. Podium index i gives the bar z = -5 + i and the icon z = -5 - i, so
		// index 0 gets -5 and -5, and index 2 gets -3 and -7. Add throws if a name appears twice
		// in the podium.
		Dictionary<string,int> mappaPosizionePodioBarre = new Dictionary<string,int>();
		Dictionary<string,int> mappaPosizionePodioIcone = new Dictionary<string,int>();
		
		for(int i=0;i<podio.Count;i++){
			mappaPosizionePodioBarre.Add(podio[i], -5+i);
			mappaPosizionePodioIcone.Add(podio[i], -5-i);
		}
		
		
		
		// The inset width takes the negative value worked out above. The lookup below throws if
		// the podium lacks "nonnina".
		nonninaBarTexture.pixelInset = new Rect(nonninaBarTexture.pixelInset.x, nonninaBarTexture.pixelInset.y, punteggioNonnina, nonninaBarTexture.pixelInset.height);
		
		nonninaBarTexture.transform.position = new Vector3 (nonninaBarTexture.transform.position.x, nonninaBarTexture.transform.position.y, mappaPosizionePodioBarre["nonnina"]);
		
		// Screen x = start + length + value, which is start plus the score share of the length.
		// With the numbers above, 200 + 400 - 200 = 400 px, the middle of the bar. The next line
		// then replaces z with the podium depth.
		nonninaIcon.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(pixelStartPunteggioBar + pixelInPunteggioBar + punteggioNonnina, iconHeight, 0));
		nonninaIcon.transform.position = new Vector3 (nonninaIcon.transform.position.x, nonninaIcon.transform.position.y,mappaPosizionePodioIcone["nonnina"]);
		
		
		polpoBarTexture.pixelInset = new Rect(polpoBarTexture.pixelInset.x, polpoBarTexture.pixelInset.y, punteggioPolpo, polpoBarTexture.pixelInset.height);
		polpoBarTexture.transform.position = new Vector3 (polpoBarTexture.transform.position.x, polpoBarTexture.transform.position.y, mappaPosizionePodioBarre["polpo"]);
		
		polpoIcon.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(pixelStartPunteggioBar + pixelInPunteggioBar + punteggioPolpo, iconHeight, 0));
		polpoIcon.transform.position = new Vector3 (polpoIcon.transform.position.x, polpoIcon.transform.position.y,mappaPosizionePodioIcone["polpo"]);
		
		trexBarTexture.pixelInset = new Rect(trexBarTexture.pixelInset.x, trexBarTexture.pixelInset.y, punteggioTrex, trexBarTexture.pixelInset.height);
		trexBarTexture.transform.position = new Vector3 (trexBarTexture.transform.position.x, trexBarTexture.transform.position.y, mappaPosizionePodioBarre["trex"]);
		
		trexIcon.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(pixelStartPunteggioBar + pixelInPunteggioBar + punteggioTrex, iconHeight, 0));
		trexIcon.transform.position = new Vector3 (trexIcon.transform.position.x, trexIcon.transform.position.y,mappaPosizionePodioIcone["trex"]);
		
		
		
		
	}

}
