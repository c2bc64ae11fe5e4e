/*
 * Drives a player's facing animation and handles platform and tsunami triggers. Touching a
 * platform marks the player as saved, starts a jump through JumpHelper and disables movement for
 * T_ANIM seconds; leaving the platform clears the mark. A tsunami that reaches an unsaved player
 * applies damage and the tsunami's loss score.
 */
using UnityEngine;
using System;

public class PlayerScript : MonoBehaviour {
	private const float T_ANIM = 2.0f;

	public string nome;
	public AudioClip[] grab;
	public AudioClip dash;
	public AudioClip damage;

	public bool salvatoDalTsunami;
	public bool presoDaTsunami;

	private bool faiTimer;
	private Animator animator;

	public Direzione lastMove;
	private float tempoAnimazione = T_ANIM;


	void Start () {
		animator = GetComponent<Animator>();
		lastMove = Direzione.Left;
	}
	
	
	void Update () {
		float inputX = Input.GetAxis("Horizontal" + nome);
		float inputY = Input.GetAxis("Vertical"+ nome);
		// Facing bools are left unchanged while movement is disabled, for example during damage or
		// a jump.
		if (animator != null && gameObject.GetComponent<PlayerMovimentoScript> ().enabled) {
			setAnimator(inputX,inputY);
		}

		if (faiTimer == true) {
			tempoAnimazione -= Time.deltaTime;
		}
		
		if (faiTimer == true && tempoAnimazione <= 0f) {
			tempoAnimazione = T_ANIM;
			faiTimer = false;
			gameObject.GetComponent<PlayerMovimentoScript>().enabled = true;
			animator.SetBool(nome + Direzione.JumpLeft,false);
			animator.SetBool(nome + Direzione.JumpRight,false);
		}

	
	}

	void OnTriggerEnter2D(Collider2D collider){
		if (collider.CompareTag ("platform")) {
			//mi salvo dallo tsunami
			salvatoDalTsunami = true;
			// If the animator or JumpHelper is missing, the exception skips the remaining steps:
			// salvatoDalTsunami stays set, but movement is not disabled and no timer starts.
			try{
			animator.SetBool(nome + Direzione.JumpLeft,true);
			animator.SetBool(nome + Direzione.JumpRight,true);
			
			gameObject.GetComponent<JumpHelper>().doJump(collider.gameObject.transform.position);
			faiTimer = true;
			gameObject.GetComponent<PlayerMovimentoScript>().enabled = false;
			}catch (NullReferenceException){
				Debug.LogWarning("rose exception in playerScript ontriggerenter2D");
			}
		}else if(collider.CompareTag ("tsunami")) {
			//tsunami colpisce players!
				if (!salvatoDalTsunami ) {
						Debug.Log("lo tsunami ciha colpito");
						gameObject.GetComponent<DamageStateHelper> ().doDamage ();
						// The score change is TSUNAMI.punteggioSconfitta, read from the object
						// tagged globalScripts; PlayerModel keeps the result at zero or above.
						gameObject.GetComponent<PlayerModel> ().addPunteggio (GameObject.FindGameObjectWithTag ("globalScripts").GetComponent<ObiettiviModel> ().TSUNAMI.punteggioSconfitta);
						presoDaTsunami = true;
				}

		}
	}

	protected void OnTriggerExit2D(Collider2D otherCollider){
		if (otherCollider.CompareTag("platform")) {
			salvatoDalTsunami = false;
		}
	}

	//+nomi
	private void setAnimator(float inputX, float inputY){
		// Clears the four movement bools, then sets at most one of them. With no input, the idle
		// bool matches lastMove; purely vertical input keeps the last facing, so inputX 0, inputY
		// 1 with lastMove Right sets Right.
		setTuttiFalse();
		// Right still
		if(inputX == 0 && inputY == 0 && lastMove == Direzione.Right ){
			animator.SetBool(nome + Direzione.StopRight,true);
			lastMove = Direzione.Right;
		}
		// Left still
		else if(inputX == 0 && inputY == 0 && lastMove == Direzione.Left ){
			animator.SetBool(nome + Direzione.StopLeft,true);
			lastMove = Direzione.Left;

		}
		// Left Movement
		else if( inputX < 0 || (inputX == 0 && inputY != 0 && lastMove == Direzione.Left)){
			animator.SetBool(nome + Direzione.Left,true);
			lastMove = Direzione.Left;

		}
		// Right movement
		else if( inputX > 0 || (inputX == 0 && inputY != 0 && lastMove ==Direzione.Right)){
			animator.SetBool(nome + Direzione.Right,true);
			lastMove = Direzione.Right;

		}
	}

	private void setTuttiFalse(){
				animator.SetBool(nome + Direzione.Left,false);
				animator.SetBool(nome + Direzione.Right,false);
				animator.SetBool(nome + Direzione.StopRight,false);
				animator.SetBool(nome + Direzione.StopLeft,false);
	}
}
