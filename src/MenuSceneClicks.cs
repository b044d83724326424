/*
 * Menu button handlers: they open the Google Play leaderboard, signing in first when needed, or
 * load scenes through LevelManager.
 */
using UnityEngine;
using GooglePlayGames;

public class MenuSceneClicks : MonoBehaviour {

	public void rankingGooglePlay(){
		if (Social.localUser.authenticated == true){
			PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
		} else {
			// When the user is not signed in, this only signs in, and the leaderboard needs
			// another click.
			Social.localUser.Authenticate(success => {

			});
		}
		Debug.Log("abrir ranking");
	}

    public void goTo(string scene)
    {
        LevelManager.Load (scene);
    }

	public void loadGame(string skin){
		Global.Skin = skin;

        LevelManager.Load("GameScene");
	}

	public void loadMenu(){
		LevelManager.Load("MenuScene");
	}
}
