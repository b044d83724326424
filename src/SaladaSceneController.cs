using UnityEngine;

public class SaladaSceneController : MonoBehaviour {

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)){
            // Escape loads MenuScene directly, skipping the LoadingScene that LevelManager shows.
            Application.LoadLevel("MenuScene");
        }
    }
}
