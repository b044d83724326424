/*
 * Once the user distance passes 100, each entry into the trigger has a one-in-two chance to spawn
 * the kirchner prefab, at most once per trigger.
 */
using UnityEngine;

public class KirchnerTrigger : MonoBehaviour {

	public GameObject spawnSalida;
	public GameObject kirchner;
	private bool enableCreation = true;

	void OnTriggerEnter2D(Collider2D other){
		if (Global._userDistance > 100){
			int pro = Random.Range(0, 2);
			if (enableCreation == true && pro == 1) {
				Instantiate (kirchner, spawnSalida.transform.position, Quaternion.identity);
				enableCreation = false;
			}
		}
	}
}
