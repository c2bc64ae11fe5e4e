/*
 * Base component for the per-objective handlers. It holds the current Obiettivo, the title sprites
 * and static references to the three characters, which Start finds by tag. Subclasses override the
 * virtual hooks to set up the scene, reset players, end the objective and award points. The base
 * hooks do nothing, apart from getObiettivoTimer. The mettiTitolo methods swap sprites on the
 * objects tagged "titoloObiettivo" and "titoloAzione".
 */
using UnityEngine;

public enum ClasseTempo {VERYFAST, FAST, MEDIUM, LONG};

public class AbstractObiettivoHandler : MonoBehaviour{
	[HideInInspector]
	public float distanceTimer;
	[HideInInspector]
	public float distanzaMinima = 10;
	
	public Obiettivo obiettivo;
	
	public bool bastaCercare;
	
	
	public Sprite titoloNormale;
	public Sprite titoloAzione;
	
	
	public Sprite rosso3;
	public Sprite rosso2;
	public Sprite rosso1;
	
	/// <summary>
	/// Static, so every handler shares these references, and each handler's Start assigns them
	/// again with the same tag lookups.
	/// </summary>
	public static GameObject polpo;
	public static GameObject trex;
	public static GameObject nonnina;
	
	/// <summary>
	/// Fixed order: index 0 trex, 1 polpo, 2 nonnina.
	/// </summary>
	public static GameObject[] players;
	
	public virtual void inizializzaAmbiente(float tempoObiettivo){
	}
	
	public virtual void inizializzaGiocatori(){
	}
	
	
	/// <summary>
	/// Reads obiettivo, which the subclasses assign in their Start, so calling this earlier
	/// dereferences a null field.
	/// </summary>
	public virtual ClasseTempo getObiettivoTimer(){
		return obiettivo.tempo;
	}
	
	public virtual void terminaObiettivo(){
	}
	
	public void mettiTitoloRosso3(){
		Debug.Log("Eccomi!!!! Adesso Cambio!!");
		GameObject.FindGameObjectWithTag("titoloObiettivo").GetComponent<SpriteRenderer>().sprite = rosso3;
	}
	
	public void mettiTitoloRosso2(){
		GameObject.FindGameObjectWithTag("titoloObiettivo").GetComponent<SpriteRenderer>().sprite = rosso2;
	}
	
	public void mettiTitoloRosso1(){
		GameObject.FindGameObjectWithTag("titoloObiettivo").GetComponent<SpriteRenderer>().sprite = rosso1;
	}
	
	public void mettiTitoloNormale(){
		GameObject.FindGameObjectWithTag("titoloObiettivo").GetComponent<SpriteRenderer>().sprite = titoloNormale;
	}
	
	public void mettiTitoloAzione(){
		GameObject.FindGameObjectWithTag("titoloAzione").GetComponent<SpriteRenderer>().sprite = titoloAzione;
	}
	
	public void mettiTitoloNullo(){
		GameObject.FindGameObjectWithTag("titoloAzione").GetComponent<SpriteRenderer>().sprite = null;
		GameObject.FindGameObjectWithTag("titoloObiettivo").GetComponent<SpriteRenderer>().sprite = null;
	}
	
	public virtual void aggiornaPunteggi(){
	}
	
	/// <summary>
	/// Subclasses declare their own Start and call this one first, so the character references
	/// exist before they run.
	/// </summary>
	protected void Start(){
		polpo = GameObject.FindGameObjectWithTag("polpo");
		trex = GameObject.FindGameObjectWithTag("trex");
		nonnina = GameObject.FindGameObjectWithTag("nonnina");
		
		players = new GameObject[3];
		players[0] = trex;
		players[1] = polpo;
		players[2] = nonnina;
	}
}
