/*
 * Pushes the object left each physics step at -0.05 scaled by deltaTime×900, keeps its vertical
 * speed, and destroys it once no camera sees it.
 */
using UnityEngine;

public class LilitaController : MonoBehaviour {

    private Rigidbody2D rb2d;
    private Transform tr;

    // Use this for initialization
    void Awake(){
        rb2d = GetComponent<Rigidbody2D>();
        tr = GetComponent<Transform>();
    }

    void FixedUpdate(){

        rb2d.velocity = new Vector2(-0.05f * (Time.deltaTime * 900), rb2d.velocity.y);
    }

    void OnBecameInvisible(){
        Destroy(gameObject);
    }
}
