using UnityEngine;

public class AvionController : MonoBehaviour {

	void Update () {
		 Vector3 pos = transform.position;
		 // Moves left 2 units/s (a step of about -0.033 at 60 fps), whatever the frame time.
		 pos.x -= Time.deltaTime * 2f;
	 	 transform.position = pos;	     
		if (pos.x < -10) {
			Destroy (this.gameObject);
		}
	}
}
