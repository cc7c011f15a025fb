/*
 * Opens a tweet composer in the browser, passing the escaped achievement text, a site link and
 * English as the language in the query string.
 */
using UnityEngine;

public 	class BikTwitter : MonoBehaviour {
	private const string Address = "http://twitter.com/intent/tweet";
	public static void Share(string text) {
		
        Application.OpenURL(Address + 
                       "?text="    + WWW.EscapeURL("I got an achievement in game.example: \n" + text) +
                       "&url=" + WWW.EscapeURL("http://www.game.example") +
                       "&related=" + WWW.EscapeURL(string.Empty) +
                       "&lang="    + WWW.EscapeURL("en"));
    }
}
