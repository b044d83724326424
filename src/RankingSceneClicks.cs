/*
 * Button handler that returns to MenuScene through LevelManager's loading scene.
 */
using UnityEngine;

public class RankingSceneClicks : MonoBehaviour {

    public void volverHome(){
        LevelManager.Load("MenuScene");
    }
}
