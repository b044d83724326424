/*
 * A pickup that hides the btnUrna button in Awake by scaling it to zero, then shows it at full
 * scale when the Player touches the pickup, which destroys itself.
 */
using UnityEngine;

public class UrnaItemController : MonoBehaviour {

	GameObject btnDisparar;

	// Use this for initialization
	void Awake () {
	    btnDisparar = GameObject.FindGameObjectWithTag("btnUrna");
		btnDisparar.transform.localScale = new Vector3 (0,0,0);
	}
	
    public void mostrarOcultarBoton(bool mostrar){

        if (mostrar){
            btnDisparar.transform.localScale = new Vector3 (1,1,1);
        } else {
            btnDisparar.transform.localScale = new Vector3 (0,0,0);
        }
    }

    void OnTriggerEnter2D(Collider2D other){

        if (other.gameObject.tag == "Player"){

            mostrarOcultarBoton(true);

            Destroy(gameObject);
        }
    }
}
