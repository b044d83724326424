/*
 * On Start, places the boss prefab at every spawn point, rotates each copy 180° about Y so it
 * faces the other way, and counts the copies in ObjectsInstances.cantBosses.
 */
using UnityEngine;

public class PatronBossController : MonoBehaviour {

	public Transform[] spawn;
	public GameObject boss;

	// Use this for initialization
	void Start () {
		SpawnObstaculos();
	}

	void SpawnObstaculos(){

		for (int x = 0; x < this.spawn.Length; x++){
			Vector3 posicion = new Vector3 (spawn[x].transform.position.x, spawn[x].transform.position.y, -1f);
			GameObject _boss = (GameObject)Instantiate(boss, posicion, Quaternion.identity);
			ObjectsInstances.cantBosses++;

			_boss.transform.Rotate(0, 180, 0);
		}

	}
}
