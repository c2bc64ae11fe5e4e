using UnityEngine;

/// <summary>
/// Handles the fire button: coin grab during SHOT, dash during TSUNAMI.
/// </summary>
public class PlayerAzione : MonoBehaviour {
	private const float T_ANIM = 1.0f;
	private const float T_ANIM_2 = 1.0f;

	private PlayerMovimentoScript plMov;
	private PlayerScript plSc;
	private string nome;
	private GameHandler gmHandler;
	
	private Collider2D colliderToDestroy;

	/* per dash*/
	private Vector2 newSpeed2 = new Vector2 (75f, 75f);
	private float vDaTogliere2 = 2;

	/* oggetti per animazione di pickup */
	private float tempoAnimazione = T_ANIM;
	private bool faiTimer;

	private Vector2 oldSpeed;
	
	private bool buttonPressed; 
	/* premuto in un frame senza passo di fisica */
	private bool firePremuto;
	private bool passoFisico;

	/* per animazione dash*/
	private Vector2 oldSpeed2;
	
	private bool faiTimer2;
	private float tempoAnimazione2;

	private Animator animator;

	void Start () {
		animator = GetComponent <Animator>();
		plMov = GetComponent<PlayerMovimentoScript> ();
		plSc = GetComponent<PlayerScript> ();

		nome = plSc.nome;
		gmHandler = GameObject.Find ("globalScripts").GetComponent<GameHandler> ();

		tempoAnimazione = T_ANIM;
		oldSpeed = plMov.speed;
		oldSpeed2 = plMov.speed;
	}

	void Update () {
		/*se non premi il bottone non premerlo
		 * in quanto già premuto */
		if(!Input.GetButtonDown ("Fire" + nome)){
			buttonPressed = false;
		}
		// A press in a frame with no physics step is kept for the triggers of the next step.
		firePremuto = !passoFisico && (firePremuto || Input.GetButtonDown ("Fire" + nome));
		passoFisico = false;

		/* codice per animazioni*/
		if (faiTimer == true) {
			tempoAnimazione -= Time.deltaTime;
		}
		

		if (faiTimer == true && tempoAnimazione <= 0f) {
			tempoAnimazione = T_ANIM;
			faiTimer = false;
			plMov.speed = oldSpeed;
			animator.SetBool(nome + Direzione.PickLeft,false);
			animator.SetBool(nome + Direzione.PickRight,false);
			// The coin may already be destroyed by another player who grabbed it, which raises
			// MissingReferenceException here.
			try{
				Destroy (colliderToDestroy.gameObject);
			}catch(MissingReferenceException){
			}
		}
		/* fine anim */
		if (Input.GetButtonDown ("Fire" + nome) && getObiettivoCorrente() == Obiettivo.TSUNAMI) {
				plMov.speed = newSpeed2;

				faiTimer2 = true;
				
				tempoAnimazione2 = T_ANIM_2;
				AudioSource.PlayClipAtPoint(plSc.dash,transform.position);

				animator.SetBool(nome + Direzione.DashLeft,true);
				animator.SetBool(nome + Direzione.DashRight,true);
		}
		
		
		if (faiTimer2 == true) {
			tempoAnimazione2 -= Time.deltaTime;
			// Dash starts at newSpeed2 and drops by 2 per frame on both axes until it reaches the
			// normal speed; e.g. 75 to 20 takes 28 frames. The speed is back to normal when the timer ends.
			if (plMov.speed.x > oldSpeed2.x) {
				//decrementa entrambe le velocità
				plMov.speed = new Vector2 (Mathf.Max (plMov.speed.x - vDaTogliere2, oldSpeed2.x), Mathf.Max (plMov.speed.y - vDaTogliere2, oldSpeed2.y));
			}
			
		}
		
		if (faiTimer2 == true && tempoAnimazione2 <= 0f) {
			tempoAnimazione2 = T_ANIM_2;
			faiTimer2 = false;
			plMov.speed = oldSpeed2;
			animator.SetBool(nome + Direzione.DashLeft,false);
			animator.SetBool(nome + Direzione.DashRight,false);
		}
		
	}

	void FixedUpdate () {
		passoFisico = true;
	}

	void OnTriggerStay2D(Collider2D collider){
		Obiettivo currentOb = gmHandler.getObCorrente();
		if (!buttonPressed && currentOb != null && currentOb.id == Obiettivo.SHOT && 
			collider.CompareTag ("coin") && 
			(Input.GetButtonDown ("Fire" + nome) || firePremuto)) {
			buttonPressed = true;
			plMov.speed = new Vector2(0f,0f);
			faiTimer = true;
			colliderToDestroy = collider;

			AudioSource.PlayClipAtPoint(plSc.grab[Random.Range(0,plSc.grab.Length)],transform.position);
			animator.SetBool(nome + Direzione.PickLeft,true);
			animator.SetBool(nome + Direzione.PickRight,true);

			
			gameObject.GetComponent<PlayerModel>().oggettiPresi++;
			gameObject.GetComponent<PlayerModel>().addPunteggio(1);
		}
	}
	
	
	void OnCollisionEnter2D (Collision2D coll){
		PlayerScript other = coll.gameObject.GetComponent<PlayerScript>();
		// Only a dashing player damages another player on contact.
		if (faiTimer2 && other != null) {
			DamageStateHelper dsh = coll.gameObject.GetComponent<DamageStateHelper>();
			dsh.doDamage();
		}
	}


	
	public int getObiettivoCorrente(){
		Obiettivo ob =  gmHandler.getObCorrente ();
		// Returns -1 when no objective is active yet.
		return (ob != null) ? ob.id : -1;
	}
	
}
