using UnityEngine;

public class AvionController : MonoBehaviour {

	void Update () {
		 Vector3 pos = transform.position;
		 // Step per frame: about -0.033 at 60 fps. It moves left only while a frame takes under
		 // 0.05 s.
		 pos.x += Time.deltaTime - 0.05f;
	 	 transform.position = pos;	     
		if (pos.x < -10) {
			Destroy (this.gameObject);
		}
	}
}
