/*
 * Sets up a boss whose animation depends on Global.Skin and on whether ObjectsInstances.cantBosses
 * is even or odd, then handles its collisions. Touching the player either ends the game or
 * destroys the boss and cuts the horde to 1. An urnaBullet destroys it outright. When the parity
 * is odd, either outcome also hides the btnUrna-tagged object by scaling it to zero.
 */
using UnityEngine;

public class BossController : MonoBehaviour {

	private Animator anim;
	public GameObject explosion;
	GameObject btnDisparar;
	bool disableButton;

	void Awake () {
		anim = GetComponent<Animator>();

		if (Global.Skin == "Macri") {
			if (ObjectsInstances.cantBosses % 2 == 0) {
				anim.Play("ScioliBoss");
			}else{
				anim.Play("MassaBoss");
			}
		}else if (Global.Skin == "Scioli") {
			if (ObjectsInstances.cantBosses % 2 == 0) {
				anim.Play("MacriBoss");
			}else{
				anim.Play("MassaBoss");
			}
		}else if (Global.Skin == "Massa") {
			if (ObjectsInstances.cantBosses % 2 == 0) {
				anim.Play("ScioliBoss");
			}else{
				anim.Play("MacriBoss");
			}
		}


				
		// Example: cantBosses 3 gives 3 % 2 == 1, so the skin's second animation plays and the
		// button is hidden when this boss is hit.
		if (ObjectsInstances.cantBosses % 2 == 1) {
			disableButton = true;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		
		if (other.gameObject.tag == "Player") {
			// With a horde of 1 or fewer, the contact ends the game. Otherwise the boss is
			// destroyed and the horde is set to 1.
			if(Global._horde<=1){
				Global.GameOver();
				Debug.Log("Perdi por horda <=0");
			}else{
				Destroy(this.gameObject);
				// Destroy is deferred to the end of the frame, so this object's position is still
				// valid for the explosion.
				Instantiate(explosion, this.gameObject.transform.position, Quaternion.identity);				
				Global._horde = 1;
			}

			if(disableButton){
				btnDisparar = GameObject.FindGameObjectWithTag("btnUrna");
				btnDisparar.transform.localScale = new Vector3(0,0,0);
			}

		}

		if (other.gameObject.tag == "urnaBullet") {
			Instantiate(explosion, this.gameObject.transform.position, Quaternion.identity);
			Destroy (this.gameObject);
			
			if(disableButton){
				btnDisparar = GameObject.FindGameObjectWithTag("btnUrna");
				btnDisparar.transform.localScale = new Vector3(0,0,0);
			}
		} 
	}
}
