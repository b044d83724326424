/*
 * Runs the game scene. At start it resets Global state and builds the whole level at once by
 * chaining 150 pattern prefabs from left to right. It then starts two repeating timers: one
 * refreshes the HUD and raises game and camera speed, the other shows a random quote for four
 * seconds every eleven. Update ends the game when the horde goes negative or Escape is pressed.
 * The interstitial prepared here is the one GameOverController shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSceneController : MonoBehaviour {


	public Text txtCitizens;
	public Text txtCoins;
	public GameObject txtHordaPlayer;

    public GameObject contenedorFrase;
    public Text fraseFrase;


	/// <summary>
	/// Static and filled in Start. mostrarMensaje picks from its whole Length, so all 21 slots must
	/// be set before the first call at 11 s.
	/// </summary>
	public static string[] frases = new string[21];

	/*----------PLATFORM  --- */
	private int maxPlatforms = 150;
	/// <summary>
	/// Bounds of the random gap inserted between the end of one pattern and the start of the next.
	/// </summary>
	private float horizontalMin = 3.5f;
	private float horizontalMax = 5.5f;
	/// <summary>
	/// Every pattern is placed at this z, with a fixed y of 295.4506.
	/// </summary>
	private float zIndex = -110.75f;
	
	public GameObject platform;
	
	public GameObject patron1;
	public GameObject patron2;
	public GameObject patron3;
	public GameObject patron4;
	public GameObject patronTrapito;
	public GameObject patronSolo;
	public GameObject patronBoss;
	public GameObject patronUrnas;

	
	/// <summary>
	/// Position of the last placed pattern. Spawn adds widthLastPlatform plus a gap to its x to
	/// place the next one.
	/// </summary>
	Vector3 originPosition;
	/// <summary>
	/// Width of the last placed pattern. It is 0 before the first, so the first gap is measured
	/// from originPosition.x alone.
	/// </summary>
	float widthLastPlatform;

	public GameObject imgMassa;
	public GameObject imgMacri;
	public GameObject imgScioli;
	public GameObject cam;


	// Use this for initialization
	void Start () {
		// Loads the ad here so GameOverController can show it when the run ends.
		EasyGoogleMobileAds.GetInterstitialManager().PrepareInterstitial("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");

		checkMusic ();

		// Called before the timers below start reading Global values.
		Global.resetGame ();
		originPosition = platform.transform.position;
		// Spawn uses only x, since y and z come from constants, so the level starts just past x
		// 280.8.
		originPosition.x = 280.8f;

		// Ticks every 0.1 s after a 1 s delay. Each tick adds one to Global._userDistance.
		InvokeRepeating ("actualizarDistancia", 1f, 0.1f);

		// All patterns are created now rather than streamed in, so maxPlatforms fixes the length
		// of the level.
		Spawn ();
		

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


		frases[0] = "El peronismo trinfurara conmigo o sinmigo";
		frases[1] = "Síganme no los voy a defraudar";
		frases[2] = "En mil días vamos a poder tomar agua del Riachuelo";
		frases[3] = "En este país tenemos que dejar de robar por dos años";
		frases[4] = "Dicen que soy aburrido";
		frases[5] = "El que depositó dólares, recibirá dólares";
		frases[6] = "Estamos mal pero vamos bien";
		frases[7] = "Quiero decir que aquí no hay crisis ni problemas";
		frases[8] = "Estamos mal pero vamos bien";
		frases[9] = "Voy a poner a la Argentina en orden y vamos a crear un millón de empleos";
		frases[10] = "Vamos a trabajar las 24 horas del día, y de noche también";
		frases[11] = "La convertibilidad se mantendrá por los siglos de los siglos";
		frases[12] = "Aquí no hay crisis, ni problemass";
		frases[13] = "La convertibilidad se mantendrá por los siglos de los siglos";
		frases[14] = "La Argentina es un país condenado al éxito";
		frases[15] = "La inseguridad es una sensación";
		frases[16] = "A vos no te va tan mal, gordito";
		frases[17] = "Alemania tiene más pobres que Argentina";
		frases[18] = "No me atosiguéis";
		frases[19] = "Mi voto no es positivo";
		frases[20] = "Los piqueteros ven una pala y les da fiebre";
		
		// Starts hidden. From 11 s on, a quote appears every 11 s and hides 4 s later.
		ocultarMensaje ();
		InvokeRepeating ("mostrarMensaje", 11f, 11f);

		
	}

	// Update is called once per frame
	void Update () {
		// A horde of -1 or lower ends the run; a horde of exactly 0 does not.
		if (Global._horde<0) {
						Global.GameOver ();
				}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Global.GameOver ();
		}
	}


	/// <summary>
	/// Places maxPlatforms patterns in a row. Each starts at the previous x plus the previous width
	/// plus a gap in [3.5, 5.5]. With a gap of 4, the first lands at 280.8 + 0 + 4 = 284.8, and the
	/// second, after width 45, at 333.8.
	/// </summary>
	void Spawn(){
		for (int i = 0; i < maxPlatforms; i++) {
			Vector3 pos;
			int random;
			// Integer Range excludes 11, giving 1 to 10. Rolls 1, 5, 7, 8 and 9 (half of them)
			// pick patron1, rolls 2, 6 and 10 pick patron2, 3 picks patron3 and 4 picks patron4.
			random = Random.Range (1, 11);

			// These checks run after the roll and replace it at fixed slots: 0 uses patronSolo, 11
			// patronUrnas, 13 patronBoss and 35 patronTrapito.
			if(i==35){
				random = 30;
			}
			if(i==0){
				random = 31;
			}
			if(i==11){
				random = 32;
			}
			if(i==13){
				random = 33;
			}
			switch (random) {
				case 1:
					//NORMAL 2 URNAS ARRIBA
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patron1, pos, Quaternion.identity);
						originPosition = pos;
						// Each case records its pattern's width so the next one starts after it.
						// These widths must match the prefabs, or patterns overlap or leave extra
						// space.
						widthLastPlatform = 23.5f;
				break;

				case 2:
						//pARED
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patron2, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 47f;
				break;
				
				case 3:
						//SPIKE
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patron3, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 2f;
					break;

				case 4:
						//ESQUINA 2 - ARRIBA DERECHA
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patron4, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 23.5f;
				break;

				case 5:
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patron1, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 23.5f;
				break;

				case 6:
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patron2, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 47f;
				break;

				case 7:
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patron1, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 23.5f;
				break;

				case 8:
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patron1, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 23.5f;
				break;

				case 9:
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patron1, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 23.5f;
				break;
				
				case 10:
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patron2, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 47f;
				break;


				case 30:
						//SOLO AUTITOS
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patronTrapito, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 23f;
				break;




				case 31:
						//PLATFORMA AUTITOS ARRIBA Y ABAJO  === AGARRARLO / dash
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patronSolo, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 45f;
				break;

				case 32:
						//PLATFORMA BOTON URNAS
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patronUrnas, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 23f;
				break;

				case 33:
						//PLATFORMA BOSS
						pos = new Vector3(originPosition.x + widthLastPlatform + Random.Range(horizontalMin, horizontalMax) 
						                  , 295.4506f, zIndex);
						Instantiate (patronBoss, pos, Quaternion.identity);
						originPosition = pos;
						widthLastPlatform = 23f;

				break;

			}
		}
	}
	/// <summary>
	/// Runs every 0.1 s. It counts distance, refreshes the coin, citizen and horde texts, and
	/// periodically raises game and camera speed.
	/// </summary>
	void actualizarDistancia(){
		Global._userDistance++;

		txtCoins.text = Global._money.ToString();
		txtCitizens.text = Global._citizensCoverted.ToString ();
		// Hordes above 9 (two digits or more) use font size 25; smaller hordes use 40.
		if(Global._horde>9){
			txtHordaPlayer.GetComponent<TextMesh>().fontSize = 25;
		}else{
			txtHordaPlayer.GetComponent<TextMesh>().fontSize = 40;
		}
		txtHordaPlayer.GetComponent<TextMesh>().text ="x"+ Global._horde.ToString ();
		// True at distance 1, 61, 121 and so on, meaning the first tick and then every 60 ticks (6
		// s). Each time, _GameSpeed gains 100 and _CameraSpeed gains 0.5.
		if (Global._userDistance % 60 == 1) {
			Global._GameSpeed += 100f;
			Global._CameraSpeed += 0.5f;
				
		}
	}


	void mostrarMensaje(){
        contenedorFrase.SetActive(true);
        // Integer Range excludes the upper bound, giving indices 0–20.
        int indice = Random.Range(0, frases.Length);
		
        // Adding a char to a string concatenates, so the quote is wrapped in double quotes.
        fraseFrase.text = '"'+frases[indice]+'"';

		// The quote hides after 4 s, before the next one comes 11 s after this call.
		Invoke("ocultarMensaje", 4f);
	}
	
	void ocultarMensaje(){
		contenedorFrase.SetActive (false);
	}

	/// <summary>
	/// Plays or stops the camera's AudioSource to match Global.enable_music.
	/// </summary>
	void checkMusic(){
		if (Global.enable_music) {
			cam.GetComponent<AudioSource>().Play();
		}else{
			cam.GetComponent<AudioSource>().Stop ();
		}
	}

}
