/*
 * Holds one player's counters and score. The score changes only through addPunteggio, which floors
 * the total at zero: 1 plus -2 gives 0. resetModelExceptPunteggio clears everything else.
 */
using UnityEngine;

public class PlayerModel : MonoBehaviour {
	
	public int oggettiPresi;
	public int colpiFatti;
	private int punteggio;
	public int colpiSubiti;
	public GameObject oggettoPosseduto;
	public Direzione direzione;
	
	//potrebbero non servire
	public float maxCooldown;
	public float currentCooldown;

	public void resetModelExceptPunteggio(){
		oggettiPresi = 0;
		colpiFatti = 0;
		colpiSubiti = 0;
		oggettoPosseduto = null;
		maxCooldown = 0;
		currentCooldown = 0;
	}

	public void addPunteggio(int amount){
		if (punteggio + amount <0) {
			punteggio = 0;
		}else{
			punteggio += amount;
		}
	}
	public int getPunteggio(){
		return punteggio;
	}
}
