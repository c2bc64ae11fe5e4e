/*
 * Tutorial driven by stato. In state 0, each space press shows the next intro image, and after the
 * last one the state moves to 1. In state 1, space moves to state 2, where the "What" images
 * change every timeToChangeImgWhat seconds. The first one appears at once because tempoCorrente
 * was set to 0. After the last image the music plays, and space then loads the "Arena" scene.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
	
	
	
	private float timeToChangeImgInizio = 1.0f;
	private float timeToChangeImgWhat = 1.0f;
	private float tempoCorrente;
	private float tempoNuovaScena = 1.8f;
	private int iterazione;
	private int stato;
	public Sprite[] elencoImmaginiInizio;
	public Sprite[] elencoImmaginiWhat;
	public GameObject oggettoDaCambiare;
	public AudioClip tutorialMusic;

	// Use this for initialization
	void Start () {
		tempoCorrente = timeToChangeImgInizio;
	}
	
	// Update is called once per frame
	void Update () {
		print (stato);
		if(stato == 0 )
		{
			if(Input.GetKeyDown("space")){
				
				oggettoDaCambiare.GetComponent<SpriteRenderer>().sprite = elencoImmaginiInizio[iterazione];
				// With three intro images, presses 1–3 show images 0–2, and the third press moves
				// to state 1.
				iterazione = iterazione + 1;
				if(iterazione >= elencoImmaginiInizio.Length)
				{
					stato = 1;
					
					iterazione = 0;
					// Zeroing the timer makes the first "What" image appear on the first frame of
					// state 2.
					tempoCorrente = 0.0f;
				}
			}
		}
		else if(stato == 1)
		{
			if(Input.GetKeyDown("space")){
				stato = 2;
			}
		}
		else if(stato == 2)
		{
			
			
			tempoCorrente = tempoCorrente - Time.deltaTime;
			if(tempoCorrente <= 0)
			{
				oggettoDaCambiare.GetComponent<SpriteRenderer>().sprite = elencoImmaginiWhat[iterazione];
				tempoCorrente = timeToChangeImgWhat;
				iterazione = iterazione + 1;
				if(iterazione >= elencoImmaginiWhat.Length)
				{
					stato = 3;
					AudioSource.PlayClipAtPoint(tutorialMusic, this.transform.position);
				}
			}
		}
		else if(stato == 3)
		{
			tempoNuovaScena = tempoNuovaScena - Time.deltaTime;
			if(Input.GetKeyDown("space"))
			{
				Application.LoadLevel("Arena");
			}
		}
	}
}
