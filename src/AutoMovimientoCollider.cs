/*
 * When an object tagged Player enters this trigger, destroys this object and the linked auto
 * object, plays the crash clip when music is enabled, spawns an explosion at the auto's position
 * and lowers Global._horde by one.
 */
using UnityEngine;

public class AutoMovimientoCollider : MonoBehaviour {

	public GameObject explosion;
	public GameObject auto;
	public AudioClip fxChoque;

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "Player") {
			Destroy(this.gameObject);
			Destroy(auto);
			if(Global.enable_music){
				Vector3 cameraPos = new Vector3(0,0,0);
				AudioSource.PlayClipAtPoint(fxChoque,cameraPos,0.3f);
			}
			// Destroy only takes effect at the end of the frame, so auto's position can still be
			// read here.
			Instantiate(explosion, auto.transform.position, Quaternion.identity);				
			Global._horde--;
		}
	}



}
