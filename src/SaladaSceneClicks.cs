/*
 * Back button handler that loads MenuScene through LevelManager's loading-scene path.
 */
using UnityEngine;

public class SaladaSceneClicks : MonoBehaviour {

	public void volverHome(){
		LevelManager.Load("MenuScene");
	}
}
