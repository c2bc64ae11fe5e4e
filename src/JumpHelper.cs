using UnityEngine;

/// <summary>
/// Carries a player onto a platform over jumpTime seconds. It moves in Update, so disabling it (as
/// DamageStateHelper does) pauses the jump; the body is stopped so that the player stays there.
/// </summary>
public class JumpHelper : MonoBehaviour {
	public float jumpTime = 0.4f;

	private bool isJumping;
	private float jumpTimer;
	private Vector3 partenza;
	private Vector3 arrivo;

	public void doJump(Vector3 posizionePiattaforma){
		partenza = transform.position;
		// The player keeps its own depth.
		arrivo = new Vector3(posizionePiattaforma.x, posizionePiattaforma.y, partenza.z);
		jumpTimer = 0f;
		isJumping = true;
		rigidbody2D.velocity = new Vector2(0f, 0f);
	}

	void Update(){
		if (isJumping) {
			jumpTimer += Time.deltaTime;
			transform.position = Vector3.Lerp(partenza, arrivo, jumpTimer / jumpTime);
			if(jumpTimer >= jumpTime){
				isJumping = false;
			}
		}
	}
}
