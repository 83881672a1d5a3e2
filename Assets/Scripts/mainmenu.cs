/*
 * Runs the main menu. On start it resets the time scale, spawns the music object if none is found,
 * seeds first-run progress in PlayerPrefs and leaves any network session. OnGUI redraws the
 * buttons every frame. The sp flag is set by Singleplayer and cleared by Escape, and it swaps that
 * button for three difficulty buttons that store a value and load the offline scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


[Serializable]
public class mainmenu : MonoBehaviour
{
	public Texture ausrufezeichen;
	public bool sp;
	public GameObject musik;
	
	public virtual void Start()
	{
		Time.timeScale = 1;
		// The object is looked up by its clone name, so a new copy is made only when none is
		// found.
		if ( GameObject.Find("Musik(Clone)") == null )
		{
			UnityEngine.Object.Instantiate(musik,new Vector3(0,0,0),Quaternion.Euler(0,0,0));
		}
		// GetFloat returns 0 for a missing key, so a first run is seeded with level 1, 3 perks and
		// 0 exp.
		if ( PlayerPrefs.GetFloat("level") == 0 )
		{
			PlayerPrefs.SetFloat("level",1);
			PlayerPrefs.SetInt("perks",3);
			PlayerPrefs.SetInt("exp",0);
		}
		if ( Network.isClient || Network.isServer )
		{
			MasterServer.UnregisterHost();
			Network.Disconnect();
		}
		sp = false;
	}
	
	public virtual void Update()
	{
		if ( Input.GetKeyDown(KeyCode.Escape) )
		{
			// Escape first closes the difficulty choice, and it quits only from the top menu.
			if ( sp )
			{
				sp = false;
			}
			else
			{
				Application.Quit();
			}
		}
	}
	
	public virtual void OnGUI()
	{
		GUIStyle guiStyle = new GUIStyle("button");
		// The font scales with screen height, so a 1264 px tall screen gives 60.
		guiStyle.fontSize = Mathf.RoundToInt(30 * Screen.height / 632f);
		if ( !sp && GUI.Button(new Rect(Screen.width / 3,Screen.height / 3.5f,Screen.width / 3,Screen.height / 7),"Singleplayer",guiStyle) )
		{
			sp = true;
		}
		if ( GUI.Button(new Rect(Screen.width / 3,Screen.height / 2,Screen.width / 3,Screen.height / 7),"Multiplayer",guiStyle) )
		{
			Application.LoadLevel("multiplayer");
		}
		// With integer division and height 700, the top is 350 + (350 - 200) = 500, below
		// Multiplayer at 350.
		if ( GUI.Button(new Rect(Screen.width / 3,Screen.height / 2 + (Screen.height / 2 - Screen.height * 2 / 7),Screen.width / 3,Screen.height / 7),"Upgrades",guiStyle) )
		{
			Application.LoadLevel("upgrademain");
		}
		// The exclamation mark is drawn under the Upgrades button whenever the stored perks count
		// is nonzero.
		if ( PlayerPrefs.GetInt("perks") != 0 )
		{
			GUI.DrawTexture(new Rect(Screen.width / 2.05f,Screen.height / 1.25f,Screen.width / 30,Screen.width / 30),ausrufezeichen,ScaleMode.ScaleToFit,true);
		}
		if ( sp )
		{
			// The three buttons, each a ninth of the width, fill the Singleplayer slot and store
			// 0, 5 or 12.
			if ( GUI.Button(new Rect(Screen.width / 3,Screen.height / 3.5f,Screen.width / 9,Screen.height / 7),"easy",guiStyle) )
			{
				PlayerPrefs.SetInt("difficulty",0);
				Application.LoadLevel("basegameoffline");
			}
			if ( GUI.Button(new Rect(Screen.width / 3 + Screen.width / 9,Screen.height / 3.5f,Screen.width / 9,Screen.height / 7),"medium",guiStyle) )
			{
				PlayerPrefs.SetInt("difficulty",5);
				Application.LoadLevel("basegameoffline");
			}
			if ( GUI.Button(new Rect(Screen.width / 3 + Screen.width * 2 / 9,Screen.height / 3.5f,Screen.width / 9,Screen.height / 7),"hard",guiStyle) )
			{
				PlayerPrefs.SetInt("difficulty",12);
				Application.LoadLevel("basegameoffline");
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
