/*
 * A thrown ballot: Awake adds 40 to its horizontal speed, and it disappears after 0.3 s or when it
 * touches an object tagged boss.
 */
using UnityEngine;

public class UrnaController : MonoBehaviour {

    private Rigidbody2D rb2d;

    // Use this for initialization
    void Awake(){
        rb2d = GetComponent<Rigidbody2D>();

        rb2d.velocity = new Vector2(rb2d.velocity.x + 40, rb2d.velocity.y);

        Invoke("desaparecer", 0.3f);
    }

    void desaparecer(){
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other){
        if (other.gameObject.tag == "boss"){
            Destroy(gameObject);
        }
    }
}
