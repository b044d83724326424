using UnityEngine;

public class Camera : MonoBehaviour {

	private Camera cam;
	public Transform target;
	public Transform player;
	public double inicio = +5.47;


	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		
		Vector3 pos = transform.position;
		pos.y = Global._cameraY;
		// Scrolls right at Global._CameraSpeed, with y pinned to Global._cameraY.
		pos.x += Time.deltaTime * Global._CameraSpeed;

		float distance = player.transform.position.x - pos.x;

		// The run ends when the player trails the camera by more than 9 units.
		if (distance < -9) {
			Global.GameOver();
		}

		transform.position = pos;

	}
}
