/*
 * On Start, places the trapito prefab once at spawn1's x and y, with z set to -1.
 */
using UnityEngine;

public class PatronTrapitoController : MonoBehaviour {

	public Transform spawn1;
	public GameObject trapito;

	// Use this for initialization
	void Start () {
		SpawnObstaculos();
	}

	void SpawnObstaculos(){
		Vector3 posicion = new Vector3 (spawn1.transform.position.x, spawn1.transform.position.y, -1f);
		Instantiate(trapito, posicion, Quaternion.identity);
	}
}
