/*
 * Opens the Twitter tweet-intent page with text built from gameName and gameURL.
 */
using UnityEngine;

public class TweeterShare : MonoBehaviour {

	private const string Address = "http://twitter.com/intent/tweet";
	public string gameName;
	public string gameURL;
	
	public void Sharetweet(){
		// Escaping keeps spaces or symbols in the values from breaking the query string.
		Application.OpenURL (Address + "?text=" + WWW.EscapeURL ("Hurraahh! Get " + gameName + " free on Android "+gameURL)  + "&url=" + WWW.EscapeURL ("\t") + "&related=" + WWW.EscapeURL ("\t") + "&lang=" + WWW.EscapeURL ("en"));
	}
}
