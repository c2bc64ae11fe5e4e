/*
 * Runs the round loop. tempoCorrente counts down, and over the last three seconds it drives a
 * traffic-light sequence in which each step fires once. At zero the current handler is scored and
 * ended, another is picked at random and an ika prefab is spawned, and the timer pauses. When that
 * prefab is destroyed it sets hasToDoRunObiettivo, and Update then starts the new objective with a
 * fresh random duration. azzeraFlag clears the nine step flags at each round end.
 */
using UnityEngine;

public class GameHandler : MonoBehaviour {
	private const string OBIETTIVOHANDLERS_TAG = "obiettivoHandlers";
	/// <summary>
	/// Size of vettoreObiettiviHandler; Awake fills exactly these two slots.
	/// </summary>
	private const int NUMERO_OBIETTIVI_FATTI = 2;

	/*---- vars ----*/
	public float tempoCorrente = 0f;

	public AudioClip [] ikaSound;
	
	public Sprite semaforoNormale;
	public Sprite layerRosso;
	public Sprite semaforoRosso3;
	public Sprite semaforoRosso2;
	public Sprite semaforoRosso1;
	
	
	public bool fattoRosso3;
	public bool fattoRosso2;
	public bool fattoRosso1;
	
	public bool semaforiOff3;
	public bool semaforiOff2;
	public bool semaforiOff1;
	
	public bool annullaFattoRosso3;
	public bool annullaFattoRosso2;
	public bool annullaFattoRosso1;
	
	/// <summary>
	/// Set when a round ends and consumed on the next frame, after the new handler has been picked,
	/// so the ika matches the upcoming objective.
	/// </summary>
	private bool hasToDoIka = false;

	public bool hasToDoRunObiettivo;
	/// <summary>
	/// While this is false the light steps and the end-of-round check are skipped, even though
	/// tempoCorrente keeps falling until eseguiObiettivo resets it.
	/// </summary>
	private bool hasToRunGameTimer = true;
	
	public GameObject ikaShotSpritePrefab;
	public GameObject ikaTsunamiSpritePrefab;
	
	public AbstractObiettivoHandler [] vettoreObiettiviHandler;
	
	private AbstractObiettivoHandler obiettivoHandlerCorrente;

	public int pointsToWin;
	
	/*---- metodi di unity ----*/
	void Start () {
		
	}
	
	void Awake(){
		obiettivoHandlerCorrente = null;
		if (ikaShotSpritePrefab == null) {
			throw new UnityException("ikaShotSpritePrefab null");		
		}
		if (ikaTsunamiSpritePrefab == null) {
			throw new UnityException("ikaTsunamiSpritePrefab null");		
		}
		
		vettoreObiettiviHandler = new AbstractObiettivoHandler[NUMERO_OBIETTIVI_FATTI];
		GameObject obiettiviHandlersGO = GameObject.FindGameObjectWithTag(OBIETTIVOHANDLERS_TAG);

		vettoreObiettiviHandler[0] = obiettiviHandlersGO.GetComponent<ShotRaceObiettivoHandler>();
		vettoreObiettiviHandler[1] = obiettiviHandlersGO.GetComponent<TsunamiObiettivoHandler>();
	
	}

	/*--------------------*/



	
	void Update () {
		/* controlli ad ogni dt per effettuare parte dello scheduling */
		if (hasToRunGameTimer && tempoCorrente <= 3.0f && fattoRosso3 == false && obiettivoHandlerCorrente != null) {
			// Each step compares the remaining time with <=, so if one long frame skips several
			// thresholds they all fire in order in that frame. Every step also requires a current
			// handler, so none of them run before the first round starts.
			fattoRosso3 = true;
			
			GameObject.FindGameObjectWithTag("lanterna").GetComponent<SpriteRenderer>().sprite = semaforoRosso3;
			GameObject.FindGameObjectWithTag("layerRosso").GetComponent<SpriteRenderer>().sprite = layerRosso;
			obiettivoHandlerCorrente.mettiTitoloRosso3();
		}
		
		if (hasToRunGameTimer &&tempoCorrente <= 2.9f && semaforiOff3 == false && obiettivoHandlerCorrente != null) {
			// The red overlay is cleared a tenth of a second after each red light (at 2.9, 1.9 and
			// 0.9), and the lantern returns to normal at 2.5, 1.5 and 0.5.
			semaforiOff3 = true;
			GameObject.FindGameObjectWithTag("layerRosso").GetComponent<SpriteRenderer>().sprite = null;
			obiettivoHandlerCorrente.mettiTitoloRosso3();

		}
		
		if (hasToRunGameTimer &&tempoCorrente <= 2.5f && annullaFattoRosso3 == false && obiettivoHandlerCorrente != null) {
			annullaFattoRosso3 = true;
			GameObject.FindGameObjectWithTag("lanterna").GetComponent<SpriteRenderer>().sprite = semaforoNormale;
			obiettivoHandlerCorrente.mettiTitoloNormale();
		}
		
		if (hasToRunGameTimer &&tempoCorrente <= 2.0f && fattoRosso2 == false && obiettivoHandlerCorrente != null) {
			fattoRosso2 = true;
			GameObject.FindGameObjectWithTag("lanterna").GetComponent<SpriteRenderer>().sprite = semaforoRosso2;
			GameObject.FindGameObjectWithTag("layerRosso").GetComponent<SpriteRenderer>().sprite = layerRosso;
			obiettivoHandlerCorrente.mettiTitoloRosso2();
		}	
		
		if (hasToRunGameTimer &&tempoCorrente <= 1.9f && semaforiOff2 == false && obiettivoHandlerCorrente != null) {
			semaforiOff2 = true;
			GameObject.FindGameObjectWithTag("layerRosso").GetComponent<SpriteRenderer>().sprite = null;
		}
		
		if (hasToRunGameTimer &&tempoCorrente <= 1.5f && annullaFattoRosso2 == false && obiettivoHandlerCorrente != null) {
			annullaFattoRosso2 = true;
			GameObject.FindGameObjectWithTag("lanterna").GetComponent<SpriteRenderer>().sprite = semaforoNormale;
			obiettivoHandlerCorrente.mettiTitoloNormale();
		}
		
		if (hasToRunGameTimer && tempoCorrente <= 1f && fattoRosso1 == false && obiettivoHandlerCorrente != null) {//da 3,2,1
			fattoRosso1 = true;
			GameObject.FindGameObjectWithTag("lanterna").GetComponent<SpriteRenderer>().sprite = semaforoRosso1;
			GameObject.FindGameObjectWithTag("layerRosso").GetComponent<SpriteRenderer>().sprite = layerRosso;
			obiettivoHandlerCorrente.mettiTitoloRosso1();
		}
		
		if (hasToRunGameTimer && tempoCorrente <= .9f && semaforiOff1 == false && obiettivoHandlerCorrente != null ) {
			semaforiOff1 = true;
			GameObject.FindGameObjectWithTag("layerRosso").GetComponent<SpriteRenderer>().sprite = null;
		}
		
		if (hasToRunGameTimer && tempoCorrente <= 0.5f && annullaFattoRosso1 == false && obiettivoHandlerCorrente != null) {
			annullaFattoRosso1 = true;
			GameObject.FindGameObjectWithTag("lanterna").GetComponent<SpriteRenderer>().sprite = semaforoNormale;
			obiettivoHandlerCorrente.mettiTitoloNormale();
		}
		
		/* task pianificati dallo scheduler */
		if (hasToDoIka) {
			// Clears the title before doIka reads getObCorrente, which already returns the newly
			// chosen handler.
			obiettivoHandlerCorrente.mettiTitoloNullo();
			hasToDoIka = false;
			doIka();
		}
		
		if (hasToDoRunObiettivo){
			hasToDoRunObiettivo = false;
			eseguiObiettivo();
			hasToRunGameTimer = true; 
		}
		
		if (hasToRunGameTimer && tempoCorrente <= 0f) {
			// tempoCorrente starts at 0, so the first frame takes the null branch and starts a
			// round at once, with no ika. Each later zero ends the round and picks the next
			// handler, then schedules the ika and pauses the timer until IkaScript signals back.
			if(obiettivoHandlerCorrente == null){
				setNuovoObiettivoHandler();
				eseguiObiettivo();	
			}else{
				distruggiObiettivo();
				setNuovoObiettivoHandler();
				hasToDoIka = true;
				hasToDoRunObiettivo = false;
				hasToRunGameTimer = false;

			}

			
		}
		
		tempoCorrente -= Time.deltaTime;
	}
	/*--------------*/
	
	private void doIka(){
		GameObject ika = null;
		
		//SUONO

		AudioSource.PlayClipAtPoint(ikaSound[Random.Range(0,ikaSound.Length)],transform.position);

		// The prefab follows the id of the new objective; any id other than SHOT or TSUNAMI
		// throws.
		switch (getObCorrente ().id) {
		case Obiettivo.TSUNAMI:
			ika = Instantiate (ikaTsunamiSpritePrefab) as GameObject;
			break;
		case Obiettivo.SHOT:
			ika = Instantiate (ikaShotSpritePrefab) as GameObject;
			break;
		default:
			throw new UnityException ("doIka::che id mi avete dato?");		
		}
		
		// IkaScript needs this reference to raise hasToDoRunObiettivo when it is destroyed, which
		// resumes the loop.
		ika.GetComponent<IkaScript> ().gameHandler = this;
				
	}
	
	public void distruggiObiettivo(){
		azzeraFlag ();
		obiettivoHandlerCorrente.aggiornaPunteggi();
		obiettivoHandlerCorrente.terminaObiettivo ();
	}
	
	public void eseguiObiettivo(){
		tempoCorrente = getTimeFromClasseTempo (obiettivoHandlerCorrente.obiettivo.tempo);
		obiettivoHandlerCorrente.inizializzaAmbiente (tempoCorrente);
		obiettivoHandlerCorrente.inizializzaGiocatori ();
	}
	
	/* metodi di aggiustamento e preparazione*/
	public void azzeraFlag(){
		fattoRosso3 = false;
		fattoRosso2 = false;
		fattoRosso1 = false;
		
		annullaFattoRosso3 = false;
		annullaFattoRosso2 = false;
		annullaFattoRosso1 = false;
		
		semaforiOff3 = false;
		semaforiOff2 = false;
		semaforiOff1 = false;
	}

	public Obiettivo getObCorrente(){
		return obiettivoHandlerCorrente != null ? obiettivoHandlerCorrente.obiettivo : null;
	}
	
	public void setNuovoObiettivoHandler(){

		// With two handlers the index is 0 or 1, so the same objective can be picked twice in a
		// row.
		obiettivoHandlerCorrente = vettoreObiettiviHandler[Random.Range(0,vettoreObiettiviHandler.Length)];
		
	}
	/*-------------*/
	/*---- metodi ausiliari -----*/
	private float getTimeFromClasseTempo(ClasseTempo ct){
		// Returns a uniform duration for each class: VERYFAST 4–6 s, FAST 6–10 s, MEDIUM 10–15 s,
		// LONG 15–30 s, upper bounds excluded. For example, FAST with NextDouble 0.5 gives 0.5*4+6
		// = 8 s. Any other value throws.
		System.Random r = new System.Random ();
		switch (ct) {
		case ClasseTempo.VERYFAST:
			return (float)(r.NextDouble () * 2d + 4d);
		case ClasseTempo.FAST:
			return (float)(r.NextDouble () * 4d + 6d);
		case ClasseTempo.MEDIUM:
			return (float)(r.NextDouble () * 5d + 10d);
		case ClasseTempo.LONG:
			return (float)(r.NextDouble () * 15d + 15d);
		default:
			throw new UnityException ();			
		}
	}
	/*---------------*/
}
