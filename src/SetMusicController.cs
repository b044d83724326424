/*
 * Menu music toggle: it stores the choice in PlayerPrefs and swaps the visible button.
 */
using UnityEngine;

public class SetMusicController : MonoBehaviour {

	public GameObject btnMusicOn;
	public GameObject btnMusicOff;
	public GameObject camMenuScene;

	// Applies the stored choice each time the menu opens.
	void Start(){
		SetMusic(PlayerPrefs.GetInt("enable_music") == 1);
	}

	/// <summary>
	/// Passing true stores 1, stops the camera's audio and clears Global.enable_music; passing
	/// false stores 0 and plays the audio, so a stored 1 means muted.
	/// </summary>
	public void SetMusic(bool status){

		if (status == true){
			PlayerPrefs.SetInt("enable_music", 1);
			camMenuScene.GetComponent<AudioSource>().Stop();

			btnMusicOn.SetActive(false);
        	btnMusicOff.SetActive(true);
			Global.enable_music = false;
		} else {
			PlayerPrefs.SetInt("enable_music", 0);
			camMenuScene.GetComponent<AudioSource>().Play();

			btnMusicOff.SetActive(false);
        	btnMusicOn.SetActive(true);
			Global.enable_music = true;
		}
	}
}
