/*
 * Sets up the game-over screen. It starts or stops the camera music, shows the interstitial ad,
 * reports the score to the social leaderboard when the user is signed in, shows the image for
 * Global.Skin, fills in the score and saved best score, stores the coin total and sends the result
 * to Global.callUrl. Escape returns to the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverController : MonoBehaviour {

	public Text txtScore;
	public Text txtBestScore;	

	public GameObject imgMassa;
	public GameObject imgMacri;
	public GameObject imgScioli;
	public GameObject cam;

	// Use this for initialization
	void Start () {
		checkMusic ();
		EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
		
		if(Social.localUser.authenticated){
			// The callback ignores its success flag, so a failed report goes unnoticed.
			Social.ReportScore (Global._citizensCoverted, 
			                    "YOUR_LEADERBOARD_ID", //id tabla 
			                    success => {
		          
			});
		}

		// Only the image matching Global.Skin is shown; any other value leaves all three as the
		// scene set them.
		if (Global.Skin == "Massa") {
			imgMacri.SetActive(false);
			imgScioli.SetActive(false);
			imgMassa.SetActive(true);
		}else if(Global.Skin == "Macri"){
			imgMacri.SetActive(true);
			imgScioli.SetActive(false);
			imgMassa.SetActive(false);
		}else if(Global.Skin == "Scioli"){
			imgMacri.SetActive(false);
			imgScioli.SetActive(true);
			imgMassa.SetActive(false);
		}

		txtScore.text = Global._citizensCoverted.ToString ();

		// PlayerPrefs.GetInt returns 0 when the key is missing, so 0 is shown if no best score was
		// ever stored.
		txtBestScore.text = PlayerPrefs.GetInt ("highscore").ToString ();

		// Overwrites the saved coin total with Global._money at every game over.
		PlayerPrefs.SetInt ("monedasAcumuladas", Global._money);

		//Call PHP
		string URL =  Global.callUrl+"?p1="+Global._citizensCoverted+"&p2="+Global.Skin;
		
		// Constructing WWW starts the request. Nothing waits on it and its response is discarded.
		new WWW(URL);


	}


	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("MenuScene");
		}
	}

	void checkMusic(){
		if (Global.enable_music) {
			cam.GetComponent<AudioSource>().Play();
		}else{
			cam.GetComponent<AudioSource>().Stop ();
		}
	}
}
