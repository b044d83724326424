/*
 * Sets up the menu: it logs the screen to Google Analytics, activates Play Games in Awake so that
 * Start can authenticate through Social, and quits on Escape.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms; 

public class MenuSceneController : MonoBehaviour {

    public GoogleAnalyticsV3 googleAnalytics;

    void Awake()
    {
        googleAnalytics.LogScreen("Inicio");

        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

    }


	// Use this for initialization
	void Start () {
		Social.localUser.Authenticate(success => {
			Debug.Log("logueado");
		});
	}

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)){
            Application.Quit();
        }
    }
}
