/*
 * Tsunami objective. inizializzaAmbiente shows the titles, places two platforms at random points
 * and arms a timer for half of the objective's time. When that timer runs out, Update plays the
 * sound and spawns one wave just off the right edge. The wave is triggered once per arming.
 * terminaObiettivo removes the platforms, disarms the wave and gives punteggioVittoria to every
 * player whose presoDaTsunami is still false. Clearing those flags is the job of
 * inizializzaGiocatori before a round.
 */
using UnityEngine;

	
public class TsunamiObiettivoHandler : AbstractObiettivoHandler {
	
	public GameObject platformPrefab;
	[HideInInspector]
	public GameObject platform1;
	[HideInInspector]
	public GameObject platform2;
	

	public GameObject tsunamiPrefab;
	[HideInInspector]
	public GameObject tsunami;
	[HideInInspector]
	public bool tsunamiTimerEnabled;
	[HideInInspector]
	public float tsunamiTimer;
	
	public AudioClip tsunamiSound;

	// Use this for initialization
	void Start () {
		
		base.Start();
		
		ObiettiviModel om = GameObject.Find("globalScripts").GetComponent<ObiettiviModel>();
		if(om.TSUNAMI == null)
			Debug.Log("tsunami NULL!!! ");
		
		obiettivo = om.TSUNAMI;
	}
	
	// Update is called once per frame
	private void Update () {
		// Same search countdown as in the coin objective.
		if(distanceTimer <= 0){
			bastaCercare = true;
		}
			distanceTimer -= Time.deltaTime;
		
		if(tsunamiTimerEnabled)
		{
			// The check runs before the decrement, and disabling the flag below keeps the wave
			// from spawning again on later frames.
			if(tsunamiTimer <= 0)
			{
				//parte la onda!
				AudioSource.PlayClipAtPoint(tsunamiSound, this.transform.position);
				
				tsunami = Instantiate(tsunamiPrefab) as GameObject;
				// Viewport x 1.3 is beyond the right edge of the screen, so the wave starts off
				// screen. The next line sets z to 5.
				tsunami.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1.3f,0.4f, 5.0f));
				tsunami.transform.position = new Vector3(tsunami.transform.position.x, tsunami.transform.position.y, 5.0f);
				tsunami.GetComponent<TsnunamiMove>().doWave(this.transform.position);
				
				tsunamiTimerEnabled = false;
				
			}
			tsunamiTimer -= Time.deltaTime;
		}
	}
	
	public override void inizializzaAmbiente(float tempoObiettivo){
		GameObject.FindGameObjectWithTag("titoloObiettivo").GetComponent<SpriteRenderer>().sprite = titoloNormale;
		GameObject.FindGameObjectWithTag("titoloAzione").GetComponent<SpriteRenderer>().sprite = titoloAzione;
		
		platform1 = (GameObject) Instantiate(platformPrefab);
		// Platform 1 uses viewport x 0.2–0.85 and y 0.05–0.8. The z from the conversion is
		// replaced with 4.
		Vector3 posizionePlatform = Camera.main.ViewportToWorldPoint(new Vector3(UnityEngine.Random.Range(0.2f, 0.85f),UnityEngine.Random.Range(0.05f, 0.8f), 0));
		posizionePlatform.z = 4.0f;
		
		platform1.transform.position = posizionePlatform;
		
		platform2 = (GameObject) Instantiate(platformPrefab);
		// Platform 2 uses the wider ranges x 0.08–0.9 and y 0.02–0.85.
		posizionePlatform = Camera.main.ViewportToWorldPoint(new Vector3(UnityEngine.Random.Range(0.08f, 0.9f), UnityEngine.Random.Range(0.02f, 0.85f), 0));
		posizionePlatform.z = 4.0f;
		
		platform2.transform.position = posizionePlatform;
		
		// With tempoObiettivo 30, the wave comes after 15 seconds.
		tsunamiTimer = tempoObiettivo/2;
		tsunamiTimerEnabled = true;
	}
	
	/// <summary>
	/// Point is rejected if it lies inside the 2*distanzaMinima square around any character; there
	/// is no check against coins or platforms.
	/// </summary>
	public bool posizionaDistante(Vector3 posizione){
		
		if(posizione.x < polpo.transform.position.x +distanzaMinima && posizione.x > polpo.transform.position.x - distanzaMinima)
		{
			if(posizione.y < polpo.transform.position.y +distanzaMinima && posizione.y > polpo.transform.position.y - distanzaMinima)
				return false; //nel quadrato
		}
		if(posizione.x < trex.transform.position.x +distanzaMinima && posizione.x > trex.transform.position.x - distanzaMinima)
		{
			if(posizione.y < trex.transform.position.y +distanzaMinima && posizione.y > trex.transform.position.y - distanzaMinima)
				return false; //nel quadrato
		}
		if(posizione.x < nonnina.transform.position.x +distanzaMinima && posizione.x > nonnina.transform.position.x - distanzaMinima)
		{
			if(posizione.y < nonnina.transform.position.y +distanzaMinima && posizione.y > nonnina.transform.position.y - distanzaMinima)
				return false; //nel quadrato
		}
		return true;
	}
	/// <summary>
	/// Same square test as posizionaDistante, also keeping clear of platform1, which must
	/// already exist.
	/// </summary>
	public bool posizionaDistanteConAltroSalvagente(Vector3 posizione){
		
		if(posizione.x < polpo.transform.position.x +distanzaMinima && posizione.x > polpo.transform.position.x - distanzaMinima)
		{
			if(posizione.y < polpo.transform.position.y +distanzaMinima && posizione.y > polpo.transform.position.y - distanzaMinima)
				return false; //nel quadrato
		}
		if(posizione.x < trex.transform.position.x +distanzaMinima && posizione.x > trex.transform.position.x - distanzaMinima)
		{
			if(posizione.y < trex.transform.position.y +distanzaMinima && posizione.y > trex.transform.position.y - distanzaMinima)
				return false; //nel quadrato
		}
		if(posizione.x < nonnina.transform.position.x +distanzaMinima && posizione.x > nonnina.transform.position.x - distanzaMinima)
		{
			if(posizione.y < nonnina.transform.position.y +distanzaMinima && posizione.y > nonnina.transform.position.y - distanzaMinima)
				return false; //nel quadrato
		}
		if(posizione.x < platform1.transform.position.x +distanzaMinima && posizione.x > platform1.transform.position.x - distanzaMinima)
		{
			if(posizione.y < platform1.transform.position.y +distanzaMinima && posizione.y > platform1.transform.position.y - distanzaMinima)
				return false; //nel quadrato
		}
		return true;
	}
	
	public override void inizializzaGiocatori()
	{
		foreach(GameObject player in players) {
				// Without this, a player caught in an earlier round would miss out on points in
				// the next one.
				player.GetComponent<PlayerScript>().presoDaTsunami = false;
		}
	}
	
	public override void terminaObiettivo(){
		Destroy(platform1);
		Destroy(platform2);
				
		// Stops a wave that has not fired yet if the objective ends early.
		tsunamiTimerEnabled = false;
		
		foreach(GameObject player in players) {
			if(!player.GetComponent<PlayerScript>().presoDaTsunami)
			{
				player.GetComponent<PlayerModel>().addPunteggio(obiettivo.punteggioVittoria);
			}
		}
	}
	
	/// <summary>
	/// Scoring for this objective is done in terminaObiettivo.
	/// </summary>
	public override void aggiornaPunteggi(){
	}


}
