/*
 * Handles the game-over buttons. It loads a scene through LevelManager and opens Facebook, Twitter
 * and WhatsApp share URLs that carry the converted-citizen score and Global.Skin. The share text
 * properties are rebuilt on every read, so they reflect the final score.
 */
using UnityEngine;

public class GameOverClicks : MonoBehaviour {

	/*------------ FACEBOOK VARs-------------*/
	static string Address = "http://twitter.com/intent/tweet";
	public static string AppID = "YOUR_FACEBOOK_APP_ID"; 
	public static string Link    = "https://play.google.com/store/apps/details?id=com.ixtalix.carrera";
	public static string Picture = "http://203.0.113.10/apps/carreraelectoral/img/logo.png";
	public static string Name        = "Votos para Todos";
	public static string Caption     = "Ayudá a tu candidato favorito en estas elecciones!";
	/// <summary>
	/// Expression-bodied, so Global._citizensCoverted is read at the moment of sharing, not when
	/// the class loads.
	/// </summary>
	public static string Description  => "Junté "+Global._citizensCoverted.ToString()+" votos para "+Global.Skin+" en Votos para todos.";
	public static string descWhatsapp  => "Junté "+Global._citizensCoverted.ToString()+" votos para "+Global.Skin+" en Votos Para Todos. Jugalo gratis en tu celular desde: https://goo.gl/4NYKkn";
	/*------------ FACEBOOK VARs-------------*/
	
	public void irA(string scene){
		LevelManager.Load (scene);
	}
	
	
	/*--------------- COMPARTIR ----------------*/
	//Facebook
	public void compartirFacebook(){
		// Builds the feed dialog query by plain concatenation. Only spaces are encoded, through
		// SpaceHere, so accents, '!' and other characters pass into the URL unchanged.
		Application.OpenURL
        (
        	"https://www.facebook.com/dialog/feed?"+
            "app_id=" + AppID + "&"+
            "link=" + Link + "&"+
            "picture=" + Picture + "&"+
            "name=" + SpaceHere(Name) + "&"+
            "caption=" + SpaceHere(Caption) + "&"+
            "description=" + SpaceHere(Description) + "&"+
            "redirect_uri=" + "https://facebook.com/" 
        );
	}
	
	//Twitter
	public void compartirTwitter(){
		Application.OpenURL (
			Address+ "?"+"text="+  WWW.EscapeURL("Junté "+Global._citizensCoverted.ToString()+" votos para "+Global.Skin+
			                                     " en #votosParaTodos @votosparatodos. Jugalo gratis en tu celular desde: https://goo.gl/4NYKkn")
			);
	}

	
	//COMPARTIR WHATSAPP
	public void compartirWhatsApp(){
		Application.OpenURL (
			"whatsapp://send?text="+SpaceHere(descWhatsapp)
			);
	}
	
	/*--------------- AUXILIAR ----------------*/
	public static string SpaceHere(string val)
	{
		// Example: "a b c" becomes "a%20b%20c". A null val throws NullReferenceException.
		return val.Replace(" ","%20");
	}
}
