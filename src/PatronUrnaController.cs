/*
 * On Start, places one urna prefab at a spawn point chosen at random from spawns, with z set to
 * -1.
 */
using UnityEngine;

public class PatronUrnaController : MonoBehaviour {

	public GameObject[] spawns;
	public GameObject urna;

	// Use this for initialization
	void Start () {
		SpawnUrnas();
	}

	void SpawnUrnas(){
		Vector3 posicion;
		int i = Random.Range(0,this.spawns.Length);
		posicion = new Vector3 (spawns[i].transform.position.x, spawns[i].transform.position.y, -1f);
		Instantiate(urna, posicion, Quaternion.identity);
	}
}
