/*
 * When the player or a Convertido-tagged object touches it, plays the HUD animation (and the sound
 * when music is on), adds cuantoSuma to both the converted count and the horde, and removes
 * itself. It is also removed once it goes off-screen.
 */
using UnityEngine;

public class CiudadanoController : MonoBehaviour {

	Vector3 originPosition;
	public AudioClip fxConvertir;
	public int cuantoSuma = 1;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Convertido") {
			ObjectsInstances._animPoliticoHud.Play();
			if(Global.enable_music){
				Vector3 cameraPos = new Vector3(0,0,0);
				AudioSource.PlayClipAtPoint(fxConvertir,cameraPos,0.3f);
			}
			// Example: with cuantoSuma 3, both counters rise by 3 in a single contact.
			Global._citizensCoverted += cuantoSuma;
			Global._horde += cuantoSuma;
			Destroy(this.gameObject);

		}
	}
	
	void OnBecameInvisible () {
		Destroy (this.gameObject);
	}
}
