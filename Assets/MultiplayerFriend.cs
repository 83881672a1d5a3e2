/*
 * Shows the saved player name as a button and handles Escape: an active network session or a
 * search is ended and this scene is reloaded with the searching flag cleared; otherwise it goes to
 * the multiplayer scene.
 */
using UnityEngine;

[System.Serializable]
public class multiplayerfriend : MonoBehaviour {
	public string inputText;


	private TouchScreenKeyboard keyboard;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1; //reset Timescale
		if (PlayerPrefs.GetString ("name") == string.Empty) {
			inputText = "Insert Multiplayername Here";
		} else {
			inputText = PlayerPrefs.GetString ("name");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (Network.isClient || Network.isServer) {
				MasterServer.UnregisterHost ();
				Network.Disconnect();
				PlayerPrefs.SetInt("searching", 0);
				Application.LoadLevel ("multiplayerfriend");
			} else {
				if(PlayerPrefs.GetInt("searching") == 1) {
					PlayerPrefs.SetInt("searching", 0);
					Application.LoadLevel ("multiplayerfriend");
				} else {
					Application.LoadLevel("multiplayer");
				}
			}
		}
	}

	void OnGUI () {
		GUIStyle myButtonStyle = new GUIStyle (GUI.skin.button);
		// At a screen height of 632 pixels the font is 30; at 1264 pixels it is 60.
		myButtonStyle.fontSize = Mathf.RoundToInt (30 * Screen.height / 632.0f);
		// The label reads the stored name, not inputText, and a click does nothing.
		if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 3.5f, Screen.width / 3, Screen.height / 7), "" + PlayerPrefs.GetString ("name"), myButtonStyle)) {
		}
	}
}
