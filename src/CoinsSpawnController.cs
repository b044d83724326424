/*
 * At start, places one coin prefab at a randomly chosen spawn point, using z -1 instead of the
 * point's own z.
 */
using UnityEngine;
using UnityEngine.UI;


public class CoinsSpawnController : MonoBehaviour {
	
	
	
	public GameObject[] spawns;
	public GameObject moneda;
	
	// Use this for initialization
	void Start () {
		SpawnCoins ();
	}
	
	void SpawnCoins(){
		Vector3 posicion;

		if(Random.Range(1,2)==1){
			// Integer Range excludes its upper bound, so the index stays within spawns. An empty
			// array makes spawns[0] throw.
			int randomIndex = Random.Range( 0 , spawns.Length ); 
			posicion = new Vector3(spawns[randomIndex].transform.position.x, spawns[randomIndex].transform.position.y, -1f);
			Instantiate (moneda, posicion, Quaternion.identity);
		}
	}
}
