/*
 * Destroys its object as soon as no camera renders it any longer.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour {

	void OnBecameInvisible () {
		Destroy (this.gameObject);
	}
}
