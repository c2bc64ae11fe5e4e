/*
 * Builds the two objective definitions in Awake for other components to read; for example, the
 * tsunami's punteggioSconfitta is the score change for a player hit by the wave. Obiettivo is a
 * read-only record whose id is matched against SHOT and TSUNAMI to choose behaviour.
 */
using UnityEngine;

public class ObiettiviModel : MonoBehaviour {
	public Obiettivo SHOTRACE;
	public Obiettivo TSUNAMI;
	
	void Awake(){
		// In constructor order these are: win 1, loss 1, draw 1, both multipliers 1 and a 3 s
		// cooldown; FAST gives rounds of 6 to 10 s.
		SHOTRACE = new Obiettivo("Shot Race",
		                         "ddd",
			Obiettivo.SHOT,
			ClasseTempo.FAST,
			1,
			//punteggio
			1,
			1,
			1,
			//moltiplicatori
			1,
			//cooldown
			3.0f);
		// Here loss is -2 and draw 0, so a player caught by the tsunami loses two points, never
		// dropping below zero; VERYFAST gives rounds of 4 to 6 s.
		TSUNAMI = new Obiettivo ("Tsunami",
		                         "ddd",
			Obiettivo.TSUNAMI,
			ClasseTempo.VERYFAST,
			1,
			//punteggio
			-2,
			0,
			1,
			//moltiplicatori
			
			1,
			//cooldown
			4.0f);
	}
}
public class Obiettivo{
	public const int SHOT = 1;
	public const int TSUNAMI = 2;
	
	public readonly string titolo;
	public readonly string descrizione;
	public readonly int id;
	public readonly ClasseTempo tempo;
	public readonly int punteggioVittoria;
	public readonly int punteggioSconfitta;
	public readonly int punteggioPareggio; 
	//significa che qlni chi non ottiene il punteggio
	//per una data azione ottiene punteggioPareggio per
	//ogni chi 
	public readonly int moltiplicatoreVittoria;
	public readonly int moltiplicatoreSconfitta;
	
	public readonly float cooldownMax;
	
	public Obiettivo(string _titolo,
	                 string _descrizione,
	                 int _id,
	                 ClasseTempo _tempo,
	                 int _punteggioVittoria,
	                 int _punteggioSconfitta,
	                 int _punteggioPareggio,
	                 int _moltiplicatoreVittoria,
	                 int _moltiplicatoreSconfitta,
	                 float _cooldownMax)
	{
		titolo = _titolo;
		descrizione = _descrizione;
		id = _id;
		tempo = _tempo;
		punteggioVittoria = _punteggioVittoria;
		punteggioPareggio = _punteggioPareggio;
		punteggioSconfitta = _punteggioSconfitta;
		moltiplicatoreVittoria = _moltiplicatoreVittoria;
		moltiplicatoreSconfitta = _moltiplicatoreSconfitta;
		cooldownMax = _cooldownMax;
	}
}
