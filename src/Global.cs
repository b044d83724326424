using UnityEngine;

public class Global : MonoBehaviour {

	/// <summary>
	/// This must match an Animator state name, since PoliticoController plays it, and a case in
	/// ObjectsInstances.
	/// </summary>
	public static string Skin = "Scioli"; //Scioli, Macri, Massa
	public static float _GameSpeed = 560;
	public static float _CameraSpeed = 2.6f;
	public static float _cameraY = 0.74f;
	public static int _citizensCoverted;
	public static int _userDistance;
	public static int _horde;
	public static int _money;
	public static float convertidoultimoX = -1;
    public static bool enPiso;

    public static int i;
    public static bool jugando;
    public static bool salioTrapito;
    public static bool enable_music = true;
    /// <summary>
    /// The game's server script; GameOverController posts scores to it and RankingController reads the totals.
    /// </summary>
    public static string callUrl = "http://203.0.113.10/apps/carreraelectoral/call.php";


    // Use this for initialization
    void Start () {
    	
    }
    
    // Update is called once per frame
    void Update () {
    	
    }

    /// <summary>
    /// Only these fields go back to defaults, and the speeds must equal the initializers above.
    /// </summary>
    public static void resetGame(){
		_citizensCoverted = 0;
		_horde = 0;
		_GameSpeed = 560;
		_CameraSpeed = 2.6f;
		_money = 0;
		_userDistance = 0;
    }

    public static void GameOver(){
    	// GetInt returns 0 when the key is missing, so the first positive score gets stored. A
    	// score of 0 never is.
    	int oldScore = PlayerPrefs.GetInt("highscore");
		if (_citizensCoverted > oldScore){
			PlayerPrefs.SetInt("highscore", _citizensCoverted);
		}
        LevelManager.Load("GameOverScene");
    }
}
