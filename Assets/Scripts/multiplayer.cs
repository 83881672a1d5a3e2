/*
 * Runs the multiplayer name screen. On start it loads the saved player name from PlayerPrefs. The
 * name button opens the touch keyboard, and each typed edit is saved back under "name". Once a
 * real name is set, a button leads to the friend scene. Escape disconnects any network session and
 * reloads this scene, or otherwise returns to the main menu.
 */
using UnityEngine;

[System.Serializable]
public class multiplayer : MonoBehaviour {

	public string inputText;
	TouchScreenKeyboard keyboard;
	// Use this for initialization
	public void Start () {
		Time.timeScale = 1;
		if (PlayerPrefs.GetString ("name") == string.Empty) {
			inputText = "Insert Multiplayername Here";
		} else {
			inputText = PlayerPrefs.GetString ("name");
		}
	}
	
	// Update is called once per frame
	public void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Network.isClient || Network.isServer) {
				Network.Disconnect ();
				MasterServer.UnregisterHost ();
				Application.LoadLevel ("multiplayer");
			} else {
				Application.LoadLevel ("mainmenu");
			}
		}
	}
    
    public void OnGUI(){
        GUIStyle buttonStyle = new GUIStyle ("button");
        // Font size scales with screen height, e.g. 30 at 632 pixels high and 60 at 1264.
        buttonStyle.fontSize=Mathf.RoundToInt(30*Screen.height/632f);
        if (GUI.Button (new Rect (Screen.width / 3, Screen.height / 3.5f, Screen.width / 3, Screen.height/7), inputText, buttonStyle) && PlayerPrefs.GetInt("searching") == 0) {
            keyboard=TouchScreenKeyboard.Open(inputText, TouchScreenKeyboardType.Default);
        }
        // While "searching" is nonzero, keyboard text is not copied or saved, and the play button
        // is hidden.
        if (PlayerPrefs.GetInt("searching") == 0) {
            if (keyboard != null) {
                inputText=keyboard.text;
                PlayerPrefs.SetString("name", inputText);
            }
            // The placeholder counts as no name, so the play button appears only after a name is
            // typed.
            if (PlayerPrefs.GetString("name") != string.Empty && PlayerPrefs.GetString("name")!="Insert Multiplayername Here") {
                if (GUI.Button (new Rect (Screen.width / 3, Screen.height/2+(Screen.height/2-Screen.height / 3.5f), Screen.width / 3, Screen.height/7), "Play with a friend", buttonStyle)) {
                    Application.LoadLevel ("multiplayerfriend");
                }
            }
        }
    }
}
