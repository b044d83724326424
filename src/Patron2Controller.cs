/*
 * Sets up three car spawns: the first time the Player enters its trigger it places a random car
 * from autos at each of three start points with z -1, and the pattern destroys itself when
 * offscreen.
 */
using UnityEngine;

public class Patron2Controller : MonoBehaviour {

	public Transform spawnAutoStart1;
	public Transform spawnAutoStart2;
	public Transform spawnAutoStart3;
	public Transform spawnAutoTrigger;
	public GameObject[] autos;
	private bool choquePlayer = true;

	// Use this for initialization
	void Start () {

	}

	void spawnObstaculos(){

		// Each pick is independent, so the same car prefab can appear at more than one spawn
		// point.
		int rObjetos = Random.Range(0, autos.Length);

		Vector3 posicion = new Vector3 (spawnAutoStart1.position.x, spawnAutoStart1.position.y, -1f);
		Instantiate(autos[rObjetos], posicion, Quaternion.identity);

		rObjetos = Random.Range(0, autos.Length);

		posicion = new Vector3 (spawnAutoStart2.position.x, spawnAutoStart2.position.y, -1f);
		Instantiate(autos[rObjetos], posicion, Quaternion.identity);

		rObjetos = Random.Range(0, autos.Length);

		posicion = new Vector3 (spawnAutoStart3.position.x, spawnAutoStart3.position.y, -1f);
		Instantiate(autos[rObjetos], posicion, Quaternion.identity);
	}

	void OnTriggerEnter2D(Collider2D other){

		if(choquePlayer && other.gameObject.tag == "Player"){

			spawnObstaculos();

			choquePlayer = false;
		}
	}

	void OnBecameInvisible(){
		Destroy(gameObject);
	}
}
