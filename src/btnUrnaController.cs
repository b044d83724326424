/*
 * Fire button handler: spawns a Boleta at the Player's current position with no rotation.
 */
using UnityEngine;

public class btnUrnaController : MonoBehaviour {

	public GameObject Boleta;
    public GameObject Player;

    public void fireBoleta(){

		Instantiate(Boleta, 
                new Vector3(this.Player.transform.position.x, this.Player.transform.position.y, this.Player.transform.position.z), 
                Quaternion.identity);
    }
}
