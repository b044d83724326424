/*
 * Loads a scene by way of LoadingScene: a temporary object survives the first load, waits one
 * frame, loads the target scene, then destroys itself.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour {

    public static void Load(string name){
        GameObject go = new GameObject(name);
        LevelManager lm = go.AddComponent<LevelManager>();
        lm.StartCoroutine(lm.InnerLoad(name));
    }

    IEnumerator InnerLoad(string name){
        DontDestroyOnLoad(gameObject);
        Application.LoadLevel("LoadingScene");
        yield return null;
        Application.LoadLevel(name);
        Destroy(gameObject);
    }
}
