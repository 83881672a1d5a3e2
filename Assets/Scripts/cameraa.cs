/*
 * Runs one player's side of a networked match from the camera: it resets the shared PlayerPrefs
 * state when the scene loads, draws a bar of unit purchase buttons, and handles an Escape-driven
 * give-up dialog. Money is kept in the "Money" PlayerPrefs key, not in a field, so each button
 * reads and writes it directly, and a purchase is seen at once by the buttons drawn after it in
 * the same OnGUI pass. Whether this instance is the server or a client decides where the camera
 * sits and on which side, and facing which way, new units appear. The giveup flag, set by Update
 * and the dialog, blocks every purchase while it is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class cameraa : MonoBehaviour
{
    /// <summary>
    /// While true, the give-up dialog is drawn and every purchase button refuses to spend money or
    /// spawn units.
    /// </summary>
    public bool giveup = false;
    
    public Texture f;
    public GameObject frankie;
    public GameObject payf;
    
    public Texture m;
    public GameObject momo;
    public GameObject paym;
    
    public Texture r;
    public GameObject ram;
    public GameObject payr;
    
    public Texture R;
    public GameObject rat;
    public GameObject payR;
    
    public Texture S;
    public GameObject sheep;
    public GameObject pays;
    
    public Texture B;
    public GameObject bird;
    
    public GameObject stats;
    public Texture holz;
    /// <summary>
    /// Rat spawn lock: 0 means a rat may be bought, 1 means one was just spawned; wait() sets it
    /// back to 0.
    /// </summary>
    public int spawn;
    
    public string inputText = "text";
    
    /// <summary>
    /// Overwritten on each purchase with geldsound1 or geldsound2, so the clip assigned in the
    /// Inspector is only used until the first buy.
    /// </summary>
    public AudioClip geldsound;
    public AudioClip geldsound1;
    public AudioClip geldsound2;

    /// <summary>
    /// Runs once per scene load, so each match starts with 50 money and a normal time scale even if
    /// the previous scene changed them.
    /// </summary>
    public virtual void Start()
    {
        PlayerPrefs.SetInt("figanz",0);
        PlayerPrefs.SetInt("cpumoney",50);
        
        Time.timeScale = 1;
        giveup = false;
        // A client views the field from the opposite end: the camera moves to z = 8.8 and turns
        // 180 degrees about Y.
        if (Network.isClient)
        {
            Vector3 pos = transform.position;
            pos.z = 8.8f;
            transform.position = pos;
            
            Vector3 pos2 = transform.eulerAngles;
            pos2.y = 180;
            transform.eulerAngles = pos2;
        }
        else
        {
            // Any instance that is not a connected client, including the server, removes its
            // master-server registration here.
            MasterServer.UnregisterHost();
        }
        // With the prices below, 50 money buys for example five Franciskaner (5 × 10) or one Radi
        // or one Schaf.
        PlayerPrefs.SetInt("Money", 50);
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape while the dialog is open closes it, so Escape toggles the dialog.
            if (giveup)
            {
                giveup = false;
            }
            else
            {
                // Exact float comparison: only when the time scale is exactly 0.001 does Escape go
                // straight to the multiplayer scene instead of opening the dialog.
                if (Time.timeScale == 0.001f)
                {
                    Application.LoadLevel("multiplayer");
                }
                else
                {
                    giveup = true;
                }
            }
        }
    }
    
	public virtual void OnGUI()
	{
        //Franciskaner
        if (PlayerPrefs.GetInt("Money") >= 10)
        {
            // The tint only shows affordability: the button is still drawn and clickable, and the
            // money check in the condition is what blocks a purchase.
            GUI.color = Color.white;
        }
        else
        {
            GUI.color = Color.black;
        }
        // GUI.Button comes first in the && chain, so it is drawn every pass. On a 1020 by 632
        // screen: x = 1020/30 = 34 (integer division), y = 632*99/100 - 1020/8 = 625 - 127 = 498,
        // size 145 by 113.
        if ((GUI.Button(new Rect(Screen.width / 30, Screen.height * 99 / 100 - Screen.width / 8 , Screen.width / 7, Screen.width / 9), f) && PlayerPrefs.GetInt("Money") >= 10) && (giveup == false))
            {
                if (Network.isServer)
                {
                    // Network.Instantiate creates the unit on all connected peers in group 0. The
                    // server spawns at the "links" x facing 270°, a client at the "rechts" x
                    // facing 90°.
                    Network.Instantiate(frankie, new Vector3(PlayerPrefs.GetFloat("links"), 0.3f, -0.59f), Quaternion.Euler(0, 270, 0), 0);
                }
                else
                {
                    Network.Instantiate(frankie, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.3f, -0.59f), Quaternion.Euler(0, 90, 0), 0);
                }
                // Read-modify-write on PlayerPrefs: 50 becomes 40 after this buy, which turns the
                // Radi and Schaf buttons (50 each) black later in the same pass.
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 10);
                // The pay marker is a local, non-networked Instantiate, placed at 10% of screen
                // width and 81% of screen height.
                Instantiate(payf, new Vector3(0.1f * Screen.width, 0.81f * Screen.height, 0), Quaternion.Euler(0, 0, 0));
                // Random.Range with int arguments excludes the upper bound, so geld is 0 or 1 and
                // each coin sound has an even chance.
                int geld = UnityEngine.Random.Range(0, 2);
                if (geld == 0)
                {
                    geldsound = geldsound1;
                }
                else
                {
                    geldsound = geldsound2;
                }
                GetComponent<AudioSource>().PlayOneShot (geldsound);
            }

        //Momo
        if (PlayerPrefs.GetInt("Money") >= 25)
        {
            GUI.color = Color.white;
        }
        else
        {
            GUI.color = Color.black;
        }
        // Each later button shifts right by Screen.width * k / 5.1 (float). On a 1020-wide screen
        // this places the five bottom buttons at x = 34, 234, 434, 634 and 834.
        if ((GUI.Button(new Rect(Screen.width / 30 + Screen.width * 1 / 5.1f, Screen.height * 99 / 100 - Screen.width / 8, Screen.width / 7, Screen.width / 9), m) && PlayerPrefs.GetInt("Money") >= 25) && (giveup == false))
            {
                if (Network.isServer)
                {
                    Network.Instantiate(momo, new Vector3(PlayerPrefs.GetFloat("links"), 0.3f, -0.59f), Quaternion.Euler(0, 270, 0), 0);
                }
                else
                {
                    Network.Instantiate(momo, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.3f, -0.59f), Quaternion.Euler(0, 90, 0), 0);
                }
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 25);
                Instantiate(paym, new Vector3(0.1f * Screen.width, 0.81f * Screen.height, 0), Quaternion.Euler(0, 0, 0));
                int geld = UnityEngine.Random.Range(0, 2);
                if (geld == 0)
                {
                    geldsound = geldsound1;
                }
                else
                {
                    geldsound = geldsound2;
                }
                GetComponent<AudioSource>().PlayOneShot (geldsound);
            }

        //Radi
        if (PlayerPrefs.GetInt("Money") >= 50)
        {
            GUI.color = Color.white;
        }
        else
        {
            GUI.color = Color.black;
        }
        if ((GUI.Button(new Rect(Screen.width / 30 + Screen.width * 2 / 5.1f, Screen.height * 99 / 100 - Screen.width / 8, Screen.width / 7, Screen.width / 9), r) && PlayerPrefs.GetInt("Money") >= 50) && (giveup == false))
            {
                if (Network.isServer)
                {
                    // Radi spawns at height 0.23, lower than the other ground units.
                    Network.Instantiate(ram, new Vector3(PlayerPrefs.GetFloat("links"), 0.23f, -0.59f), Quaternion.Euler(0, 270, 0), 0);
                }
                else
                {
                    Network.Instantiate(ram, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.23f, -0.59f), Quaternion.Euler(0, 90, 0), 0);
                }
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 50);
                Instantiate(payr, new Vector3(0.1f * Screen.width, 0.81f * Screen.height, 0), Quaternion.Euler(0, 0, 0));
                int geld = UnityEngine.Random.Range(0, 2);
                if (geld == 0)
                {
                    geldsound = geldsound1;
                }
                else
                {
                    geldsound = geldsound2;
                }
                GetComponent<AudioSource>().PlayOneShot (geldsound);
            }

        //Ratte
        if (PlayerPrefs.GetInt("Money") >= 35)
        {
            GUI.color = Color.white;
        }
        else
        {
            GUI.color = Color.black;
        }
        // The rat purchase also requires spawn == 0, so at most one rat can be bought until wait()
        // reopens the lock 0.1 seconds later.
        if ((GUI.Button(new Rect(Screen.width / 30 + Screen.width * 3 / 5.1f, Screen.height * 99 / 100 - Screen.width / 8, Screen.width / 7, Screen.width / 9), R) && PlayerPrefs.GetInt("Money") >= 35) && (giveup == false) && (spawn == 0))
            {
                if (spawn == 0)
                {
                    if (Network.isServer)
                    {
                        // Rats ignore the "links"/"rechts" positions and always appear at x = -15
                        // on the server and x = 15 on a client.
                        Network.Instantiate(rat, new Vector3(-15, 0.32f, -0.59f), Quaternion.Euler(0, 270, 0), 0);
                    }
                    else
                    {
                        Network.Instantiate(rat, new Vector3(15, 0.32f, -0.59f), Quaternion.Euler(0, 90, 0), 0);
                    }
                    spawn = 1;
                    // Starts the timer that clears spawn; without it the rat button would stay
                    // locked for the rest of the match.
                    StartCoroutine (wait(0.1f));
                }
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 35);
                Instantiate(payR, new Vector3(0.1f * Screen.width, 0.81f * Screen.height, 0), Quaternion.Euler(0, 0, 0));
                int geld = UnityEngine.Random.Range(0, 2);
                if (geld == 0)
                {
                    geldsound = geldsound1;
                }
                else
                {
                    geldsound = geldsound2;
                }
                GetComponent<AudioSource>().PlayOneShot (geldsound);
            }

        //Schaf
        if (PlayerPrefs.GetInt("Money") >= 50)
        {
            GUI.color = Color.white;
        }
        else
        {
            GUI.color = Color.black;
        }
        if ((GUI.Button(new Rect(Screen.width / 30 + Screen.width * 4 / 5.1f, Screen.height * 99 / 100 - Screen.width / 8, Screen.width / 7, Screen.width / 9), S) && PlayerPrefs.GetInt("Money") >= 50) && (giveup == false))
            {
                if (Network.isServer)
                {
                    // Schaf uses the same side positions as the other ground units but spawns
                    // higher, at y 0.51.
                    Network.Instantiate(sheep, new Vector3(PlayerPrefs.GetFloat("links"), 0.51f, -0.59f), Quaternion.Euler(0, 270, 0), 0);
                }
                else
                {
                    Network.Instantiate(sheep, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.51f, -0.59f), Quaternion.Euler(0, 90, 0), 0);
                }
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 50);
                Instantiate(pays, new Vector3(0.1f * Screen.width, 0.81f * Screen.height, 0), Quaternion.Euler(0, 0, 0));
                int geld = UnityEngine.Random.Range(0, 2);
                if (geld == 0)
                {
                    geldsound = geldsound1;
                }
                else
                {
                    geldsound = geldsound2;
                }
                GetComponent<AudioSource>().PlayOneShot (geldsound);
            }

        //Vogel
        if (PlayerPrefs.GetInt("Money") >= 35)
        {
            GUI.color = Color.white;
        }
        else
        {
            GUI.color = Color.black;
        }
        // The bird button sits in a top row at y = Screen.width / 18 (56 on a 1020-wide screen),
        // in the same column as the Schaf button.
        if (GUI.Button(new Rect(Screen.width / 30 + Screen.width * 4 / 5.1f, Screen.width / 18, Screen.width / 7, Screen.width / 9), B) && PlayerPrefs.GetInt("Money") >= 35 && (giveup == false))
            {
                if (Network.isServer)
                {
                    // Like the rat, the bird uses fixed x positions of -15 and 15, but spawns at
                    // height 1.1.
                    Network.Instantiate(bird, new Vector3(-15, 1.1f, -0.59f), Quaternion.Euler(0, 270, 0), 0);
                }
                else
                {
                    Network.Instantiate(bird, new Vector3(15, 1.1f, -0.59f), Quaternion.Euler(0, 90, 0), 0);
                }
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 35);
                Instantiate(payR, new Vector3(0.1f * Screen.width, 0.81f * Screen.height, 0), Quaternion.Euler(0, 0, 0));
                int geld = UnityEngine.Random.Range(0, 2);
                if (geld == 0)
                {
                    geldsound = geldsound1;
                }
                else
                {
                    geldsound = geldsound2;
                }
                GetComponent<AudioSource>().PlayOneShot (geldsound);
            }
            
        // Resets the tint so the dialog is not drawn black after an unaffordable last button.
        GUI.color = Color.white;
        
        if (giveup)
        {
            GUIStyle buttonstyle = new GUIStyle("button");
            // Font sizes scale with screen height against a 632-pixel reference: 40 at 632 high,
            // 80 at 1264.
            buttonstyle.fontSize = Mathf.RoundToInt (40 * Screen.height / 632.0f);
            GUIStyle guitexturestyle = new GUIStyle("box");
            guitexturestyle.fontSize = Mathf.RoundToInt (60 * Screen.height / 632.0f);

            // The box covers the middle half of the screen width, starting a sixth of the way
            // down.
            GUI.Box (new Rect(Screen.width / 4, Screen.height / 6, Screen.width / 2, Screen.height / 2), "Give up?", guitexturestyle);
            if (GUI.Button (new Rect(Screen.width / 3.3f, Screen.height / 3, Screen.width / 7, Screen.width / 7), "Yes", buttonstyle))
            { 
                Application.LoadLevel("mainmenu");
            }
            GUI.color = Color.red;
            if (GUI.Button (new Rect(Screen.width / 3.3f, Screen.height / 3, Screen.width / 7, Screen.width / 7), "Yes", buttonstyle))
            { 
                // Disconnects only when a client or server connection exists; in both cases the
                // multiplayer scene is loaded.
                if (Network.isClient || Network.isServer)
                {
                    Network.Disconnect();
                    Application.LoadLevel("multiplayer");
                }
                else
                {
                    Application.LoadLevel("multiplayer");
                }
            }
            GUI.color = Color.green;
            // "No" closes the dialog, with the same effect as pressing Escape while it is open.
            if (GUI.Button (new Rect(Screen.width / 1.8f, Screen.height / 3, Screen.width / 7, Screen.width / 7), "No", buttonstyle))
            { 
                giveup = false;
            }
        }
	}

    /// <summary>
    /// Waits l seconds (cast to float for WaitForSeconds), then reopens the rat spawn lock.
    /// WaitForSeconds counts scaled time, so a very small time scale makes the wait much longer in
    /// real time.
    /// </summary>
    public virtual IEnumerator wait(double l)
    {
        yield return new WaitForSeconds((float)l);
        spawn = 0;
    }
}
