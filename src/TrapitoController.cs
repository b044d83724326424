/*
 * On its first contact with the Player, the object stops the main camera's music and plays the
 * cumbia clip if sound is on, then blinks and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class TrapitoController : MonoBehaviour {

    private Rigidbody2D rb2d;
	public AudioClip cumbia;
	private Camera cam;
	private bool flagBlink = true;

    // Use this for initialization
    void Awake(){
        rb2d = GetComponent<Rigidbody2D>();
		cam = GameObject.FindWithTag("mainCamera").GetComponent<Camera>();
    }

    void OnTriggerEnter2D(Collider2D other){
		if (flagBlink && other.gameObject.tag == "Player"){
			if (Global.enable_music == true){
				cam.GetComponent<AudioSource>().Stop();
				AudioSource.PlayClipAtPoint(cumbia, rb2d.position, 0.2f);
				cam.GetComponent<AudioSource>().volume = 1;
			}
			StartCoroutine("blink");
			flagBlink = false;
		}
	}

	/// <summary>
	/// Each of the five loops shows and then hides the renderer for 0.1 s, so the blink lasts about
	/// 1 s before Destroy runs.
	/// </summary>
	IEnumerator blink() {
		for(int n = 0; n < 5; ++n)
		{
			GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(.1f);
			GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(.1f);
		}

		GetComponent<Renderer>().enabled = true;
		Destroy(gameObject);
	}
}
