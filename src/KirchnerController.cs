/*
 * Moves the object upward at one of two random speeds and destroys it above y 5; its first contact
 * with the Player takes one from Global._horde and starts a blink.
 */
using UnityEngine;
using System.Collections;

public class KirchnerController : MonoBehaviour {

    private Rigidbody2D rb2d;
	private int flip;
	private bool flagBlink = true;

	private float velocidad = 0.17f;

    // Use this for initialization

	void Awake(){
		rb2d = GetComponent<Rigidbody2D>();

		// Integer Random.Range excludes its upper bound, so flip is 0 or 1, and half the time the
		// speed doubles to 0.34.
		flip = Random.Range (0, 2);

		if (flip == 1) {
			velocidad = velocidad * 2;	
		}
	}

	void FixedUpdate(){
		rb2d.velocity = new Vector2 (rb2d.velocity.x, velocidad * 
		    (Time.deltaTime * 900));

		if (rb2d.position.y > 5){
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (flagBlink && other.gameObject.tag == "Player"){
			Global._horde--;
			StartCoroutine("blink");
			flagBlink = false;
		}
	}

	IEnumerator blink() {
		for(int n = 0; n < 5; ++n)
		{
			GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(.1f);
			GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(.1f);
		}

		GetComponent<Renderer>().enabled = true;
	}
}
