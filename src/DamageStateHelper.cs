/*
 * Puts a player into a timed damage state: doDamage turns off the input-driven components, plays
 * the damage clip and raises both damage animator flags, and Update undoes all of that once the
 * cooldown runs out. Calling doDamage while already damaged restarts the full cooldown.
 */
using UnityEngine;

public class DamageStateHelper : MonoBehaviour {
	private bool isDamaging;
	private float damageCooldown;
	public float maxDamageCooldown = 1f;

	private Animator animator;

	private string nome;
	// Use this for initialization
	void Start () {
		isDamaging = false;
		animator = GetComponent<Animator>();
		nome = GetComponent<PlayerScript> ().nome;
	}

	public void doDamage(){
		damageCooldown = maxDamageCooldown;
		setMovementTo (false);
		isDamaging = true;
		AudioSource.PlayClipAtPoint (GetComponent<PlayerScript> ().damage, transform.position);
		// Animator parameter names are nome followed by the Direzione value, so each player drives
		// only its own parameters.
		animator.SetBool (nome + Direzione.DamageLeft, true);
		animator.SetBool (nome + Direzione.DamageRight, true);
	}


	private void setMovementTo(bool canMove){
		gameObject.GetComponent<PlayerAzione> ().enabled = canMove;
		gameObject.GetComponent<PlayerMovimentoScript> ().enabled = canMove;
		gameObject.GetComponent<JumpHelper> ().enabled = canMove;
	}
	void Update(){
		if (isDamaging) {
			// The check comes before the decrement, so recovery happens on the frame after the
			// cooldown reaches zero or below.
			if(damageCooldown <= 0f){
				isDamaging = false;
				setMovementTo(true);
				animator.SetBool(nome + Direzione.DamageLeft,false);
				animator.SetBool(nome + Direzione.DamageRight,false);
			}
			damageCooldown -= Time.deltaTime;
		}
	}
}
