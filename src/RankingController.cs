/*
 * Shows the vote totals: Start requests getScores from Global.callUrl, and the coroutine splits
 * the comma-separated reply into the Scioli, Macri and Massa labels, in that order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RankingController : MonoBehaviour
{

    public Text txtScioli;
    public Text txtMassa;
    public Text txtMacri;
	public GameObject cam;

	// Use this for initialization
	void Start () {

		checkMusic();

		string url = Global.callUrl+"?getScores";
		WWW www = new WWW (url);
		StartCoroutine(esperoResultado(www));
	}
	
	IEnumerator esperoResultado(WWW www) {
        yield return www;  
        
		// On a request error the labels keep their scene text.
		if (www.error == null){
			string[] arr = www.text.Split(',');

			Debug.Log(arr[0]);

			txtScioli.text = arr[0] + " votos";
            txtMacri.text = arr[1] + " votos";
            txtMassa.text = arr[2] + " votos";
		}
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("MenuScene");
    }

	/// <summary>
	/// The menu music follows Global.enable_music on the cam object's AudioSource.
	/// </summary>
	void checkMusic(){
		if (Global.enable_music == true){
			cam.GetComponent<AudioSource>().Play();
		} else {
			cam.GetComponent<AudioSource>().Stop();
		}
	}
}
