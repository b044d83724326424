/*
 * Coin pickup: on contact with the Player it plays the HUD coin animation, destroys itself, adds
 * one to Global._money and plays a clip if sound is on.
 */
using UnityEngine;

public class MonedaController : MonoBehaviour {

    public AudioClip fxAgarrar;
	
	void OnTriggerEnter2D(Collider2D coll){

		if (coll.gameObject.tag == "Player"){

			ObjectsInstances._animMonedaHud.Play();

			Destroy (gameObject);

			Global._money++;

			if (Global.enable_music == true){
				Vector3 theSoundPosition = new Vector3(0.0f,0.0f,0.0f);
	    		AudioSource.PlayClipAtPoint(fxAgarrar, theSoundPosition,0.3f);
			}
		}
	}
}
