/*
 * Reads this player's own axes, named with nome, and scales them by speed per axis: speed (20,20)
 * with input (0.5,-1) gives (10,-20). While the component is disabled the velocity is no longer
 * rewritten.
 */
using UnityEngine;

public class PlayerMovimentoScript : MonoBehaviour {
	Vector2 movement;
	public Vector2 speed = new Vector2(20, 20);

	private string nome;
	private PlayerScript plSc;
	// Use this for initialization
	void Start () {
		plSc = GetComponent<PlayerScript>();
		nome = plSc.nome; 
	}
	
	// Update is called once per frame
	void Update () {
		float inputX = Input.GetAxis("Horizontal" + nome);
		float inputY = Input.GetAxis("Vertical"+ nome);

		movement = new Vector2(speed.x * inputX, speed.y * inputY);
	}
	
	void FixedUpdate() {
		rigidbody2D.velocity = movement;
	}
}
