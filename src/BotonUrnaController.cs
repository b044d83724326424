using UnityEngine;

/// <summary>
/// Carries no behaviour; both Unity message methods are empty.
/// </summary>
public class BotonUrnaController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
