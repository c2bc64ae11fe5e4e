/*
 * Coin-collecting objective. inizializzaAmbiente shows the titles and spawns numeroCoin coins at
 * random points on screen. Update counts distanceTimer down and raises bastaCercare once it
 * reaches zero. terminaObiettivo destroys every object tagged "coin" and resets the players except
 * for their score. aggiornaPunteggi gives punteggioVittoria to whichever characters picked up the
 * most objects.
 */
using UnityEngine;
using System.Collections.Generic;

	
public class ShotRaceObiettivoHandler : AbstractObiettivoHandler {
	
	public GameObject coinPrefab;
	public int numeroCoin = 10;
	
	/// <summary>
	/// Keeps references to the spawned coins even after they are destroyed, so loops over it must
	/// cope with dead entries.
	/// </summary>
	public List<GameObject> coinInstantiated;
	
	
	 // Use this for initialization
    public void Start () {
		
		// Fills the static character references before the objective is read.
		base.Start();
		
		// Looks the object up by name, while the other lookups use tags. A null SHOTRACE is only
		// logged, and is still assigned.
		ObiettiviModel om = GameObject.Find("globalScripts").GetComponent<ObiettiviModel>();
		if(om.SHOTRACE == null)
			Debug.Log("NULL!!! ");
		
		obiettivo = om.SHOTRACE;
	}

    // Update is called once per frame
	private void Update () {
		// Once the timer reaches zero the flag stays set, because nothing here clears it. The
		// timer keeps decreasing below zero.
		if(distanceTimer <= 0){
			bastaCercare = true;
		}
			distanceTimer -= Time.deltaTime;
			
	}
	
	public override void inizializzaAmbiente(float tempoObiettivo){
		GameObject.FindGameObjectWithTag("titoloObiettivo").GetComponent<SpriteRenderer>().sprite = titoloNormale;
		GameObject.FindGameObjectWithTag("titoloAzione").GetComponent<SpriteRenderer>().sprite = titoloAzione;
		
		for(int i = 0 ; i < numeroCoin ; i++)
		{
			GameObject moneta = (GameObject) Instantiate (coinPrefab);
			
			// Random viewport point in x 0.11–0.87 and y 0.05–0.8, at 5 world units in front of
			// the camera.
			Vector3 posizione = Camera.main.ViewportToWorldPoint(new Vector3(UnityEngine.Random.Range(0.11f, 0.87f), UnityEngine.Random.Range(0.05f, 0.8f), 5.0f));
			moneta.transform.position = posizione;
			
			coinInstantiated.Add(moneta);
		}
		
	}
	
	/// <summary>
	/// A position is rejected if it lies within distanzaMinima of any character or coin on both x
	/// and y, inside a square around it. With distanzaMinima 10, a point 3 units right of a
	/// character but 50 above is kept.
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
		
		foreach(GameObject moneta in coinInstantiated)
		{
			// Reading the transform of a coin that has already been destroyed raises
			// MissingReferenceException. The catch lets those entries be skipped.
			try{
				if(posizione.x < moneta.transform.position.x +distanzaMinima && posizione.x > moneta.transform.position.x - distanzaMinima)
				{
					if(posizione.y < moneta.transform.position.y +distanzaMinima && posizione.y > moneta.transform.position.y - distanzaMinima)
						return false; //nel quadrato
				}
			}
			catch (MissingReferenceException)
			{	}
		}	
		
		
		return true;
	}
	
	public override void inizializzaGiocatori()
	{
		Debug.Log("nessuna inizializzazione per i giocatori");
	}
	
	public override void terminaObiettivo(){
		
		Debug.Log(GameObject.FindGameObjectsWithTag("coin").Length);
		foreach(GameObject coin in GameObject.FindGameObjectsWithTag("coin"))
		{
			Destroy(coin);
		}
		foreach(GameObject player in players) {
				// The score is kept across objectives. Everything else on the model is reset.
				player.GetComponent<PlayerModel>().resetModelExceptPunteggio();
		}
		
	}
	
	public override void aggiornaPunteggi(){
		int numeroMoneteNonnina = nonnina.GetComponent<PlayerModel>().oggettiPresi;
		int numeroMoneteTrex = trex.GetComponent<PlayerModel>().oggettiPresi;
		int numeroMoneteOctopus = polpo.GetComponent<PlayerModel>().oggettiPresi;
		
		// Ties share the win. With counts 4, 4 and 2, nonnina and trex both score, and with 0, 0
		// and 0 all three do.
		if(numeroMoneteNonnina >= numeroMoneteTrex && numeroMoneteNonnina >= numeroMoneteOctopus)
		{
			nonnina.GetComponent<PlayerModel>().addPunteggio(obiettivo.punteggioVittoria);
		}
		if(numeroMoneteTrex >= numeroMoneteNonnina && numeroMoneteTrex >= numeroMoneteOctopus)
		{
			trex.GetComponent<PlayerModel>().addPunteggio(obiettivo.punteggioVittoria);
		}
		if(numeroMoneteOctopus >= numeroMoneteTrex && numeroMoneteOctopus >= numeroMoneteNonnina)
		{
			polpo.GetComponent<PlayerModel>().addPunteggio(obiettivo.punteggioVittoria);
		}
	}


}
