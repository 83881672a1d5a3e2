/*
 * Runs an upgrade screen where one of four characters is selected and perks stored in PlayerPrefs
 * are spent on that character's damage and health levels. Start sizes the bar textures from the
 * screen width, shows the first character's object and selects it, and each selector button in
 * OnGUI repeats that pattern for its own character. For the selected character, every OnGUI call
 * starts four coroutines that each move one bar's width a step toward a target computed from the
 * saved levels, so the bars animate as levels change. Upgrade buttons spend one perk, raise a
 * level capped at 15 and call einss for feedback.
 */
using UnityEngine;

[System.Serializable]
public class upgrademain : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Its Text component shows the remaining perk count, rewritten every Update.
    /// </summary>
    public UnityEngine.GameObject perk;
    public UnityEngine.GameObject fff;
    public UnityEngine.Texture f;
    public UnityEngine.GameObject mmm;
    public UnityEngine.Texture m;
    public UnityEngine.GameObject rrr;
    public UnityEngine.Texture r;
    public UnityEngine.GameObject sss;
    public UnityEngine.Texture S;
    /// <summary>
    /// Selection flags: Start and each selector button leave exactly one of them true, and OnGUI
    /// draws the upgrade controls for that character only.
    /// </summary>
    public bool frankie;
    public bool momo;
    public bool ram;
    public bool sheep;
    /// <summary>
    /// Bars whose GUITexture pixelInset width is animated: health and punchdamage follow the saved
    /// levels, healthmax and punchdamagemax follow per-character constants.
    /// </summary>
    public UnityEngine.GameObject health;
    public UnityEngine.GameObject healthmax;
    public UnityEngine.GameObject punchdamage;
    public UnityEngine.GameObject punchdamagemax;
    /// <summary>
    /// Prefab copied by einss after each successful upgrade.
    /// </summary>
    public UnityEngine.GameObject eins;
    public UnityEngine.Texture healthtext;
    public UnityEngine.Texture damagetext;
    public UnityEngine.Texture back;
    /// <summary>
    /// back1 and back2 are set to the full bar length in Start and not changed afterwards.
    /// </summary>
    public UnityEngine.GameObject back1;
    public UnityEngine.GameObject back2;
    public UnityEngine.Texture resettexture;
    public UnityEngine.AudioClip geldsound;
    /// <summary>
    /// Full bar length in pixels, Screen.width / 1.6, so 500 on an 800-pixel-wide screen; health
    /// targets scale by max / 225, so a value of 225 fills the bar.
    /// </summary>
    public float max;

    /// <summary>
    /// Gives all four bars half of max minus one and both backgrounds max minus one (249 and 499 at
    /// width 800), then reaches the same state the first selector button produces.
    /// </summary>
    public void Start()
    {
        max = (Screen.width / 1.6f);
        float width = (max / 2) - 1;
        Rect rect = healthmax.GetComponent<GUITexture>().pixelInset;
        rect.width = width;
        healthmax.GetComponent<GUITexture>().pixelInset = rect;
        width = (max / 2) - 1;
        Rect rect2 = health.GetComponent<GUITexture>().pixelInset;
        rect2.width = width;
        health.GetComponent<GUITexture>().pixelInset = rect2;
        width = (max / 2) - 1;
        Rect rect3 = punchdamagemax.GetComponent<GUITexture>().pixelInset;
        rect3.width = width;
        punchdamagemax.GetComponent<GUITexture>().pixelInset = rect3;
        width = (max / 2) - 1;
        Rect rect4 = punchdamage.GetComponent<GUITexture>().pixelInset;
        rect4.width = width;
        punchdamage.GetComponent<GUITexture>().pixelInset = rect4;
        width = (max) - 1;
        Rect rectback1 = back1.GetComponent<GUITexture>().pixelInset;
        rectback1.width = width;
        back1.GetComponent<GUITexture>().pixelInset = rectback1;
        width = (max) - 1;
        Rect rectback2 = back2.GetComponent<GUITexture>().pixelInset;
        rectback2.width = width;
        back2.GetComponent<GUITexture>().pixelInset = rectback2;
        Vector3 posf = fff.transform.position;
        posf.x = 0;
        fff.transform.position = posf;
        Vector3 posm = mmm.transform.position;
        posm.x = -10;
        mmm.transform.position = posm;
        Vector3 posr = rrr.transform.position;
        posr.x = -10;
        rrr.transform.position = posr;
        Vector3 poss = sss.transform.position;
        poss.x = -10;
        sss.transform.position = poss;
        this.frankie = true;
        this.momo = false;
        this.ram = false;
        this.sheep = false;
    }
    /// <summary>
    /// Refreshed every frame so the label reflects the upgrade and reset buttons; PlayerPrefs
    /// returns 0 for a missing key.
    /// </summary>
    public void Update()
    {
        perk.GetComponent<UnityEngine.UI.Text>().text = "Upgrades available: " + PlayerPrefs.GetInt("perks");
        // Escape leaves for the mainmenu scene, the same as the back button in OnGUI.
        if (Input.GetKeyDown(KeyCode.Escape)) UnityEngine.Application.LoadLevel("mainmenu");
    }
    /// <summary>
    /// Immediate-mode GUI: buttons are drawn and tested on every OnGUI call, and Unity can call
    /// OnGUI several times per frame, so the coroutine starts below happen once per call, not once
    /// per frame.
    /// </summary>
    public void OnGUI()
    {

        // Reset button in the top right: at width 800 it sits at x = 688 (integer 800 * 43 / 50)
        // with side 53 (800 / 15).
        if (GUI.Button(new Rect(Screen.width * 43 / 50, Screen.height * 0.05f, Screen.width / 15, Screen.width / 15), this.resettexture))
        {
            // Clears all eight saved levels for the four characters.
            PlayerPrefs.SetInt("ramdamage", 0);
            PlayerPrefs.SetInt("ramhealth", 0);
            PlayerPrefs.SetInt("frankiedamage", 0);
            PlayerPrefs.SetInt("frankiehealth", 0);
            PlayerPrefs.SetInt("momodamage", 0);
            PlayerPrefs.SetInt("momohealth", 0);
            PlayerPrefs.SetInt("sheepdamage", 0);
            PlayerPrefs.SetInt("sheephealth", 0);
            // The perk count is overwritten, not added to: three per stored level value,
            // truncated, so a stored 4.5 gives 13.
            PlayerPrefs.SetInt("perks", (int)(PlayerPrefs.GetFloat("level") * 3));

        }
        // Back button in the top left; Screen.width / 50 is integer division, giving x = 16 at
        // width 800.
        if (GUI.Button(new Rect(Screen.width / 50, Screen.height * 0.05f, Screen.width / 15, Screen.width / 15), this.back))
        {
            UnityEngine.Application.LoadLevel("mainmenu");
        }
        // Selectors stack down the left at 20, 40, 60 and 80 percent of the height; each sets its
        // own flag alone and moves its own object to x = 0 and the other three to x = -10, keeping
        // flags and positions in step.
        if (GUI.Button(new Rect(Screen.width / 50, Screen.height * 0.2f, Screen.width / 12, Screen.width / 12), this.f))
        {
            this.frankie = true;
            this.momo = false;
            this.ram = false;
            this.sheep = false;
            Vector3 posf = fff.transform.position;
            posf.x = 0;
            fff.transform.position = posf;
            Vector3 posm = mmm.transform.position;
            posm.x = -10;
            mmm.transform.position = posm;
            Vector3 posr = rrr.transform.position;
            posr.x = -10;
            rrr.transform.position = posr;
            Vector3 poss = sss.transform.position;
            poss.x = -10;
            sss.transform.position = poss;

        }
        if (GUI.Button(new Rect(Screen.width / 50, Screen.height * 0.4f, Screen.width / 12, Screen.width / 12), this.m))
        {
            this.frankie = false;
            this.momo = true;
            this.ram = false;
            this.sheep = false;
            Vector3 posf = fff.transform.position;
            posf.x = -10;
            fff.transform.position = posf;
            Vector3 posm = mmm.transform.position;
            posm.x = 0;
            mmm.transform.position = posm;
            Vector3 posr = rrr.transform.position;
            posr.x = -10;
            rrr.transform.position = posr;
            Vector3 poss = sss.transform.position;
            poss.x = -10;
            sss.transform.position = poss;


        }
        if (GUI.Button(new Rect(Screen.width / 50, Screen.height * 0.6f, Screen.width / 12, Screen.width / 12), this.r))
        {
            this.frankie = false;
            this.momo = false;
            this.ram = true;
            this.sheep = false;
            Vector3 posf = fff.transform.position;
            posf.x = -10;
            fff.transform.position = posf;
            Vector3 posm = mmm.transform.position;
            posm.x = -10;
            mmm.transform.position = posm;
            Vector3 posr = rrr.transform.position;
            posr.x = 0;
            rrr.transform.position = posr;
            Vector3 poss = sss.transform.position;
            poss.x = -10;
            sss.transform.position = poss;
        }
        if (GUI.Button(new Rect(Screen.width / 50, Screen.height * 0.8f, Screen.width / 12, Screen.width / 12), this.S))
        {
            this.frankie = false;
            this.momo = false;
            this.ram = false;
            this.sheep = true;
            Vector3 posf = fff.transform.position;
            posf.x = -10;
            fff.transform.position = posf;
            Vector3 posm = mmm.transform.position;
            posm.x = -10;
            mmm.transform.position = posm;
            Vector3 posr = rrr.transform.position;
            posr.x = -10;
            rrr.transform.position = posr;
            Vector3 poss = sss.transform.position;
            poss.x = 0;
            sss.transform.position = poss;
        }
        // At most one of these four blocks runs per call, since at most one flag is true; damage
        // targets are fixed pixel counts while health targets scale with max.
        if (this.frankie == true)
        {
            StartCoroutine(changemaxdamage(300));

            // Damage level 0 gives 100 pixels and level 3 gives round((10 + 3.99) * 10) = 140,
            // against a fixed cap of 300.
            StartCoroutine(changedamage(Mathf.RoundToInt(((10 + PlayerPrefs.GetInt("frankiedamage") * 1.33f) * 10))));
            StartCoroutine(changemaxhealth(Mathf.RoundToInt((90 * max) / 225)));
            // level * 60 / 15 is integer arithmetic equal to level * 4, so level 15 reaches 90,
            // matching the cap; with max 500, level 0 gives round(30 * 500 / 225) = 67 and the cap
            // is 200.
            StartCoroutine(changehealth(Mathf.RoundToInt((30 + PlayerPrefs.GetInt("frankiehealth") * 60 / 15) * max / 225)));
            // The two upgrade buttons sit at 60 and 80 percent of the height, beside the
            // selectors.
            if (GUI.Button(new Rect(Screen.width / 7, Screen.height * 0.6f, Screen.width / 12, Screen.width / 12), this.damagetext))
            {

                // A perk is spent only if one is left and the level is below 15, so levels stay in
                // 0..15 and these buttons never push perks below zero.
                if (PlayerPrefs.GetInt("perks") > 0 && PlayerPrefs.GetInt("frankiedamage") < 15)
                {

                    PlayerPrefs.SetInt("frankiedamage", (PlayerPrefs.GetInt("frankiedamage") + 1));
                    PlayerPrefs.SetInt("perks", (PlayerPrefs.GetInt("perks") - 1));
                    this.einss();
                }
            }

            if (GUI.Button(new Rect(Screen.width / 7, Screen.height * 0.8f, Screen.width / 12, Screen.width / 12), this.healthtext))
            {
                if (PlayerPrefs.GetInt("perks") > 0 && PlayerPrefs.GetInt("frankiehealth") < 15)
                {
                    PlayerPrefs.SetInt("frankiehealth", (PlayerPrefs.GetInt("frankiehealth") + 1));
                    PlayerPrefs.SetInt("perks", (PlayerPrefs.GetInt("perks") - 1));
                    this.einss();
                }
            }
        }
        if (this.momo == true)
        {
            StartCoroutine(changemaxdamage(450));

            // Damage runs from 150 at level 0 to 450 at level 15, exactly the cap.
            StartCoroutine(changedamage(Mathf.RoundToInt(((15 + PlayerPrefs.GetInt("momodamage") * 2) * 10))));
            StartCoroutine(changemaxhealth(Mathf.RoundToInt((60 * max / 225))));
            // level * 40 / 15 truncates: level 1 adds 2, not 2.67, while level 15 adds 40 for a
            // total of 60, equal to the cap.
            StartCoroutine(changehealth(Mathf.RoundToInt((20 + PlayerPrefs.GetInt("momohealth") * 40 / 15) * max / 225)));
            if (GUI.Button(new Rect(Screen.width / 7, Screen.height * 0.6f, Screen.width / 12, Screen.width / 12), this.damagetext))
            {

                if (PlayerPrefs.GetInt("perks") > 0 && PlayerPrefs.GetInt("momodamage") < 15)
                {

                    PlayerPrefs.SetInt("momodamage", (PlayerPrefs.GetInt("momodamage") + 1));
                    PlayerPrefs.SetInt("perks", (PlayerPrefs.GetInt("perks") - 1));
                    this.einss();
                }
            }

            if (GUI.Button(new Rect(Screen.width / 7, Screen.height * 0.8f, Screen.width / 12, Screen.width / 12), this.healthtext))
            {
                if (PlayerPrefs.GetInt("perks") > 0 && PlayerPrefs.GetInt("momohealth") < 15)
                {
                    PlayerPrefs.SetInt("momohealth", (PlayerPrefs.GetInt("momohealth") + 1));
                    PlayerPrefs.SetInt("perks", (PlayerPrefs.GetInt("perks") - 1));
                    this.einss();
                }
            }
        }
        if (this.ram == true)
        {
            // The damage cap here is the full bar length, max truncated to int.
            StartCoroutine(changemaxdamage((int)(max)));

            // level * 50 / 15 truncates before the factor 10: level 3 gives (25 + 10) * 10 = 350
            // and level 15 gives 750.
            StartCoroutine(changedamage(Mathf.RoundToInt(((25 + PlayerPrefs.GetInt("ramdamage") * 50 / 15) * 10))));
            StartCoroutine(changemaxhealth(Mathf.RoundToInt((150 * max) / 225)));
            // level * 100 / 15 also truncates; level 15 gives 150, the same as the cap of 150 *
            // max / 225.
            StartCoroutine(changehealth(Mathf.RoundToInt((50 + PlayerPrefs.GetInt("ramhealth") * 100 / 15) * max / 225)));
            if (GUI.Button(new Rect(Screen.width / 7, Screen.height * 0.6f, Screen.width / 12, Screen.width / 12), this.damagetext))
            {

                if (PlayerPrefs.GetInt("perks") > 0 && PlayerPrefs.GetInt("ramdamage") < 15)
                {

                    PlayerPrefs.SetInt("ramdamage", (PlayerPrefs.GetInt("ramdamage") + 1));
                    PlayerPrefs.SetInt("perks", (PlayerPrefs.GetInt("perks") - 1));
                    this.einss();
                }
            }

            if (GUI.Button(new Rect(Screen.width / 7, Screen.height * 0.8f, Screen.width / 12, Screen.width / 12), this.healthtext))
            {
                if (PlayerPrefs.GetInt("perks") > 0 && PlayerPrefs.GetInt("ramhealth") < 15)
                {
                    PlayerPrefs.SetInt("ramhealth", (PlayerPrefs.GetInt("ramhealth") + 1));
                    PlayerPrefs.SetInt("perks", (PlayerPrefs.GetInt("perks") - 1));
                    this.einss();
                }
            }
        }
        if (this.sheep == true)
        {
            StartCoroutine(changemaxdamage(450));

            StartCoroutine(changedamage(Mathf.RoundToInt(((15 + PlayerPrefs.GetInt("sheepdamage") * 2) * 10))));
            // The health cap is the full bar length, and health at level 15 reaches (75 + 150) *
            // max / 225 = max.
            StartCoroutine(changemaxhealth((int)(max)));
            StartCoroutine(changehealth(Mathf.RoundToInt((75 + PlayerPrefs.GetInt("sheephealth") * 10) * max / 225)));
            if (GUI.Button(new Rect(Screen.width / 7, Screen.height * 0.6f, Screen.width / 12, Screen.width / 12), this.damagetext))
            {

                if (PlayerPrefs.GetInt("perks") > 0 && PlayerPrefs.GetInt("sheepdamage") < 15)
                {

                    PlayerPrefs.SetInt("sheepdamage", (PlayerPrefs.GetInt("sheepdamage") + 1));
                    PlayerPrefs.SetInt("perks", (PlayerPrefs.GetInt("perks") - 1));
                    this.einss();
                }
            }

            if (GUI.Button(new Rect(Screen.width / 7, Screen.height * 0.8f, Screen.width / 12, Screen.width / 12), this.healthtext))
            {
                if (PlayerPrefs.GetInt("perks") > 0 && PlayerPrefs.GetInt("sheephealth") < 15)
                {
                    PlayerPrefs.SetInt("sheephealth", (PlayerPrefs.GetInt("sheephealth") + 1));
                    PlayerPrefs.SetInt("perks", (PlayerPrefs.GetInt("perks") - 1));
                    this.einss();
                }
            }
        }
    }
    /// <summary>
    /// Makes at most one 4-pixel step of the health bar toward ziel, then waits and ends; the bar
    /// animates only because OnGUI starts this again on every call. A gap of 2 pixels or less
    /// counts as arrived, and any gap above 2 and up to 6 drops to 2 or less after one step, so the
    /// width settles instead of bouncing.
    /// </summary>
    public System.Collections.IEnumerator changehealth(int ziel)
    {
        if (Mathf.Abs(health.GetComponent<GUITexture>().pixelInset.width - ziel) > 2)
        {
            if (health.GetComponent<GUITexture>().pixelInset.width > ziel)
            {
                float width = (health.GetComponent<GUITexture>().pixelInset.width - 4);
                Rect rect = health.GetComponent<GUITexture>().pixelInset;
                rect.width = width;
                health.GetComponent<GUITexture>().pixelInset = rect;

            }
            else
            {
                float width = (health.GetComponent<GUITexture>().pixelInset.width + 4);
                Rect rect = health.GetComponent<GUITexture>().pixelInset;
                rect.width = width;
                health.GetComponent<GUITexture>().pixelInset = rect;
            }

            // The wait follows the width change, so it only delays when the coroutine finishes.
            yield return new WaitForSeconds(0.02f);
        }
    }
    /// <summary>
    /// Same one-step approach for the maximum health bar, with a 0.01-second wait.
    /// </summary>
    public System.Collections.IEnumerator changemaxhealth(int ziel)
    {
        if (Mathf.Abs(healthmax.GetComponent<GUITexture>().pixelInset.width - ziel) > 2)
        {
            if (healthmax.GetComponent<GUITexture>().pixelInset.width > ziel)
            {
                float width = (healthmax.GetComponent<GUITexture>().pixelInset.width - 4);
                Rect rect = healthmax.GetComponent<GUITexture>().pixelInset;
                rect.width = width;
                healthmax.GetComponent<GUITexture>().pixelInset = rect;

            }
            else
            {
                float width = (healthmax.GetComponent<GUITexture>().pixelInset.width + 4);
                Rect rect = healthmax.GetComponent<GUITexture>().pixelInset;
                rect.width = width;
                healthmax.GetComponent<GUITexture>().pixelInset = rect;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }
    /// <summary>
    /// Same one-step approach for the damage bar.
    /// </summary>
    public System.Collections.IEnumerator changedamage(int ziel)
    {
        if (Mathf.Abs(punchdamage.GetComponent<GUITexture>().pixelInset.width - ziel) > 2)
        {
            if (punchdamage.GetComponent<GUITexture>().pixelInset.width > ziel)
            {
                float width = (punchdamage.GetComponent<GUITexture>().pixelInset.width - 4);
                Rect rect = punchdamage.GetComponent<GUITexture>().pixelInset;
                rect.width = width;
                punchdamage.GetComponent<GUITexture>().pixelInset = rect;

            }
            else
            {
                float width = (punchdamage.GetComponent<GUITexture>().pixelInset.width + 4);
                Rect rect = punchdamage.GetComponent<GUITexture>().pixelInset;
                rect.width = width;
                punchdamage.GetComponent<GUITexture>().pixelInset = rect;
            }

            yield return new WaitForSeconds(0.02f);
        }
    }
    /// <summary>
    /// Same one-step approach for the damage cap bar.
    /// </summary>
    public System.Collections.IEnumerator changemaxdamage(int ziel)
    {
        if (Mathf.Abs(punchdamagemax.GetComponent<GUITexture>().pixelInset.width - ziel) > 2)
        {
            if (punchdamagemax.GetComponent<GUITexture>().pixelInset.width > ziel)
            {
                float width = (punchdamagemax.GetComponent<GUITexture>().pixelInset.width - 4);
                Rect rect = punchdamagemax.GetComponent<GUITexture>().pixelInset;
                rect.width = width;
                punchdamagemax.GetComponent<GUITexture>().pixelInset = rect;

            }
            else
            {
                float width = (punchdamagemax.GetComponent<GUITexture>().pixelInset.width + 4);
                Rect rect = punchdamagemax.GetComponent<GUITexture>().pixelInset;
                rect.width = width;
                punchdamagemax.GetComponent<GUITexture>().pixelInset = rect;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }
    /// <summary>
    /// Spawns a copy of eins at (0.98, 0.44, 0) with no rotation and plays geldsound once; the
    /// AudioSource is looked up on this same object each time.
    /// </summary>
    public void einss()
    {
        UnityEngine.Object.Instantiate(eins, new Vector3(0.98f, 0.44f, 0), Quaternion.Euler(0, 0, 0));
        GetComponent<AudioSource>().PlayOneShot(geldsound);
    }
}
