/*
 * On Start, spawns one prefab chosen at random from objetos at spawn1's x and y, with z fixed at
 * -1.
 */
using UnityEngine;

public class Patron1Controller : MonoBehaviour {

	public Transform spawn1;
	public GameObject[] objetos;

	// Use this for initialization
	void Start () {
		SpawnObstaculos();
	}

	void SpawnObstaculos(){

		int rObjetos = Random.Range(0, objetos.Length);

		Vector3 posicion = new Vector3 (spawn1.transform.position.x, spawn1.transform.position.y, -1f);

		Instantiate(objetos[rObjetos], posicion, Quaternion.identity);

	}
}
