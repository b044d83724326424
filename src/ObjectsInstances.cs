/*
 * Finds HUD objects by tag at Start and publishes their Animation components through static
 * fields, so pickups such as coins can start HUD animations without references of their own.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectsInstances : MonoBehaviour {

	GameObject monedaHud;
	GameObject politicoHud;

	public static int cantBosses;
	public static Animation _animMonedaHud = null;
	public static Animation _animPoliticoHud = null;
	private static Dictionary<string, int> cr;

    // Use this for initialization
	void Start () {

		GetMonedaHud();
		GetPoliticoHud();
	}

	void GetMonedaHud(){
		var allMonedaHudGame = GameObject.FindGameObjectsWithTag("monedaHud");

		// The loop only takes the first object that FindGameObjectsWithTag returns.
		foreach(var m in allMonedaHudGame) {
            monedaHud = m;
            break;
		}

		_animMonedaHud = monedaHud.GetComponent<Animation>();
	}

	void GetPoliticoHud(){

		var nombre = string.Empty;

		// Global.Skin, which the menu sets before loading the game, picks the skin-specific HUD
		// tag to search for.
		switch (Global.Skin) {
			case "Massa":
				nombre = "politicoHudMassa";
				break;
			case "Macri":
				nombre = "politicoHudMacri";
				break;
			case "Scioli":
				nombre = "politicoHudScioli";
				break;
			default:
				break;
		}

		var allPoliticoHud = GameObject.FindGameObjectsWithTag(nombre);

		foreach(var m in allPoliticoHud) {
			politicoHud = m;
			break;
		}
		
		_animPoliticoHud = politicoHud.GetComponent<Animation>();
	}

}
