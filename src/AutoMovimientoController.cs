/*
 * Moves this body left at a constant speed while keeping its vertical velocity, and destroys it
 * once no camera renders it.
 */
using UnityEngine;

public class AutoMovimientoController : MonoBehaviour {

	Rigidbody2D rb2d;

	void Awake () {
		rb2d = GetComponent<Rigidbody2D>();
	}

	void FixedUpdate () {
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so a 0.02 s step gives an x
		// velocity of -0.17 * 18 = -3.06.
		rb2d.velocity = new Vector2(-0.17f*(Time.deltaTime*900f), rb2d.velocity.y);
	}

	void OnBecameInvisible () {
		Destroy(this.gameObject);
	}
}
