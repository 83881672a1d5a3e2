/*
 * Runs an offline match's computer opponent and the player's spawn buttons, both spending money
 * held in PlayerPrefs. Start seeds the keys Money, cpumoney and figanz according to the loaded
 * scene. Update reads cpumoney and figanz every frame and, while the ausfuehren gate is open,
 * chooses a spawn coroutine by random roll and budget, deducts its cost and keeps the gate closed
 * until that coroutine reopens it. OnGUI draws the purchase buttons and deducts Money for each
 * unit bought. The Escape key and the give-up dialog share the giveup flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class cameraoffline : MonoBehaviour
{
	public bool giveup;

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
	/// Lockout for the rat button: set to 1 on purchase and reset to 0 by wait 0.1 seconds later,
	/// so a single press cannot buy several rats.
	/// </summary>
	public int spawn;

	/// <summary>
	/// Passed as the x and y Euler angles of each stats object the computer spawns; 0 in the scene
	/// basegame, otherwise the stored difficulty.
	/// </summary>
	public int statts;

	public string inputText = "text";

	/// <summary>
	/// Copy of the cpumoney key taken at the start of each Update; the spawn checks read this copy,
	/// while every deduction writes straight to PlayerPrefs.
	/// </summary>
	public int cpumoney;

	/// <summary>
	/// Cleared when the computer buys a rat and set again by spawnrat eight seconds later.
	/// </summary>
	public bool ratpossible;

	/// <summary>
	/// Gate for the computer's spawn decision: cleared when a decision starts and set again by the
	/// coroutine it started, or directly at the end of the low-roll branch.
	/// </summary>
	public bool ausfuehren = true;

	/// <summary>
	/// Copy of figanz, which spawnfrank, spawnmo, spawnram and spawnsheep each raise by one per
	/// unit.
	/// </summary>
	public int figurenanzahl;

	/// <summary>
	/// Overwritten with geldsound1 or geldsound2 at random before each purchase sound.
	/// </summary>
	public AudioClip geldsound;

	public AudioClip geldsound1;

	public AudioClip geldsound2;

	public void Start()
	{
		ratpossible = true;
		ausfuehren = true;
		Time.timeScale = 1f;
		// In basegame, the player's Money is left as stored and the computer's money comes from
		// enemymoney; any other scene starts both at 50 and reads difficulty into statts.
		if (Application.loadedLevelName == "basegame")
		{
			statts = 0;
			PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("enemymoney"));
			PlayerPrefs.SetInt("figanz", 1);
		}
		else
		{
			statts = PlayerPrefs.GetInt("difficulty");
			PlayerPrefs.SetInt("Money", 50);
			PlayerPrefs.SetInt("cpumoney", 50);
			PlayerPrefs.SetInt("figanz", 0);
		}
	}

	public void Update()
	{
		figurenanzahl = PlayerPrefs.GetInt("figanz");
		cpumoney = PlayerPrefs.GetInt("cpumoney");
		// Escape closes an open give-up dialog. Otherwise it opens the dialog, unless the time
		// scale is exactly 0.001, in which case it loads the main menu. Start sets the scale to 1,
		// so the first press opens the dialog.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (giveup)
			{
				giveup = false;
			}
			else if (Time.timeScale != 0.001f)
			{
				giveup = true;
			}
			else
			{
				Application.LoadLevel("mainmenu");
			}
		}
		// Counts tagged Animal objects beyond figanz: with 8 animals and figanz 3 the difference
		// is 5, so with at least 40 cpumoney a rat is bought for 35 and further rats are locked
		// for eight seconds.
		if (GameObject.FindGameObjectsWithTag("Animal").Length - figurenanzahl >= 5 && cpumoney >= 40 && ratpossible)
		{
			ratpossible = false;
			PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney") - 35);
			StartCoroutine(spawnrat());
		}
		// Roll from 0 to 9; values 4 to 9, six in ten, take the first branch below.
		int zufall = UnityEngine.Random.Range(0, 10);
		// A decision runs only while the gate is open and either fewer than six animals exist or
		// the stored cpumoney is at least 70.
		if ((ausfuehren && GameObject.FindGameObjectsWithTag("Animal").Length < 6) || (ausfuehren && PlayerPrefs.GetInt("cpumoney") >= 70))
		{
			ausfuehren = false;
			// High roll: buy a sheep plus a momo for 75, but only while figanz is below 3;
			// otherwise wait one second before deciding again.
			if (zufall > 3)
			{
				if (cpumoney >= 75 && figurenanzahl < 3)
				{
					StartCoroutine(spawn1());
					PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney") - 75);
				}
				else
				{
					StartCoroutine(waiit());
				}
			}
			else
			{
				// Low roll: spend by tier. 75 or more buys a sheep plus a momo. 50 to 74 picks one
				// of three options at random. 35 to 49 buys a frankie plus a momo if figanz is
				// below 3. 10 to 34 may try a frankie if figanz is below 2. For example, with 60,
				// auswahl 1 buys frankie and momo for 35, leaving 25.
				if (cpumoney >= 75)
				{
					StartCoroutine(spawn1());
					PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney") - 75);
				}
				else if (cpumoney >= 50)
				{
					int auswahl = UnityEngine.Random.Range(0, 3);
					if (auswahl == 0)
					{
						StartCoroutine(spawn2());
						PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney") - 50);
					}
					else if (auswahl == 1)
					{
						StartCoroutine(spawn3());
						PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney") - 35);
					}
					else if (PlayerPrefs.GetInt("difficulty") != 0)
					{
						StartCoroutine(spawn4());
						PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney") - 50);
					}
				}
				else if (cpumoney >= 35 && figurenanzahl < 3)
				{
					StartCoroutine(spawn3());
					PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney") - 35);
				}
				else if (cpumoney >= 10 && figurenanzahl < 2)
				{
					StartCoroutine(spawn5());
				}
				// Reopens the gate at once, so the low-roll branch can decide again on the next
				// frame while its coroutine is still spawning.
				ausfuehren = true;
			}
		}
	}

	public IEnumerator waiiit()
	{
		yield return new WaitForSeconds(5f);
		ausfuehren = true;
	}

	public IEnumerator waiit()
	{
		yield return new WaitForSeconds(1f);
		ausfuehren = true;
	}

	/// <summary>
	/// Spawns a sheep and then a momo 0.1 seconds apart, then reopens the decision gate; the caller
	/// deducts the 75.
	/// </summary>
	public IEnumerator spawn1()
	{
		spawnsheep();
		yield return new WaitForSeconds(0.1f);
		spawnmo();
		yield return new WaitForSeconds(0.1f);
		ausfuehren = true;
	}

	public IEnumerator spawn2()
	{
		spawnsheep();
		yield return new WaitForSeconds(0.1f);
		ausfuehren = true;
	}

	/// <summary>
	/// Same pattern with a frankie and a momo; the caller deducts the 35.
	/// </summary>
	public IEnumerator spawn3()
	{
		spawnfrank();
		yield return new WaitForSeconds(0.1f);
		spawnmo();
		yield return new WaitForSeconds(0.1f);
		ausfuehren = true;
	}

	public IEnumerator spawn4()
	{
		spawnram();
		yield return new WaitForSeconds(0.1f);
		ausfuehren = true;
	}

	/// <summary>
	/// Only a roll of 3 spawns a frankie and charges 10, so about one attempt in ten spends
	/// anything; the gate reopens after one second either way.
	/// </summary>
	public IEnumerator spawn5()
	{
		int zufall = UnityEngine.Random.Range(0, 10);
		if (zufall == 3)
		{
			spawnfrank();
			PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney") - 10);
		}
		yield return new WaitForSeconds(1f);
		ausfuehren = true;
	}

	/// <summary>
	/// Spawns one computer frankie on the side given by this object's z. Below zero it uses the
	/// rechts x and faces 90 degrees; otherwise it uses links and faces 270. In basegameoffline, a
	/// stats object is first created at the rechts x with statts as its angles.
	/// </summary>
	public void spawnfrank()
	{
		if (Application.loadedLevelName == "basegameoffline")
		{
			Instantiate(stats, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.3f, -0.59f), Quaternion.Euler(statts, statts, 0f));
		}
		if (transform.position.z < 0f)
		{
			Instantiate(frankie, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.3f, -0.59f), Quaternion.Euler(0f, 90f, 0f));
		}
		else
		{
			Instantiate(frankie, new Vector3(PlayerPrefs.GetFloat("links"), 0.3f, -0.59f), Quaternion.Euler(0f, 270f, 0f));
		}
		PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz") + 1);
	}

	public void spawnmo()
	{
		if (Application.loadedLevelName == "basegameoffline")
		{
			Instantiate(stats, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.3f, -0.59f), Quaternion.Euler(statts, statts, 0f));
		}
		if (transform.position.z < 0f)
		{
			Instantiate(momo, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.3f, -0.59f), Quaternion.Euler(0f, 90f, 0f));
		}
		else
		{
			Instantiate(momo, new Vector3(PlayerPrefs.GetFloat("links"), 0.3f, -0.59f), Quaternion.Euler(0f, 270f, 0f));
		}
		PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz") + 1);
	}

	/// <summary>
	/// Same as spawnfrank, with the ram prefab at height 0.23; spawnsheep below uses 0.51.
	/// </summary>
	public void spawnram()
	{
		if (Application.loadedLevelName == "basegameoffline")
		{
			Instantiate(stats, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.23f, -0.59f), Quaternion.Euler(statts, statts, 0f));
		}
		if (transform.position.z < 0f)
		{
			Instantiate(ram, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.23f, -0.59f), Quaternion.Euler(0f, 90f, 0f));
		}
		else
		{
			Instantiate(ram, new Vector3(PlayerPrefs.GetFloat("links"), 0.23f, -0.59f), Quaternion.Euler(0f, 270f, 0f));
		}
		PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz") + 1);
	}

	public void spawnsheep()
	{
		if (Application.loadedLevelName == "basegameoffline")
		{
			Instantiate(stats, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.51f, -0.59f), Quaternion.Euler(statts, statts, 0f));
		}
		if (transform.position.z < 0f)
		{
			Instantiate(sheep, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.51f, -0.59f), Quaternion.Euler(0f, 90f, 0f));
		}
		else
		{
			Instantiate(sheep, new Vector3(PlayerPrefs.GetFloat("links"), 0.51f, -0.59f), Quaternion.Euler(0f, 270f, 0f));
		}
		PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz") + 1);
	}

	/// <summary>
	/// Unlike the other spawn methods, this creates no stats object and leaves figanz unchanged.
	/// Update has already charged the 35.
	/// </summary>
	public IEnumerator spawnrat()
	{
		if (transform.position.z < 0f)
		{
			Instantiate(rat, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.3f, -0.59f), Quaternion.Euler(0f, 90f, 0f));
		}
		else
		{
			Instantiate(rat, new Vector3(PlayerPrefs.GetFloat("links"), 0.3f, -0.59f), Quaternion.Euler(0f, 270f, 0f));
		}
		yield return new WaitForSeconds(8f);
		ratpossible = true;
	}

	public void OnGUI()
	{
		// Each button is tinted white when Money covers its price and black otherwise, but it
		// stays clickable. A purchase runs only when both the click and the price check pass.
		if (PlayerPrefs.GetInt("Money") >= 10)
		{
			GUI.color = Color.white;
		}
		else
		{
			GUI.color = Color.black;
		}
		// Buttons form a bottom row. For column k, x is width/30 plus k*width/5.1, and y is 99% of
		// the height minus width/8. Each button is width/7 by width/9, using integer division. At
		// 1020 by 632, x is 34, 234, 434 and so on, y is 625 - 127 = 498, and the size is 145 by
		// 113.
		if (GUI.Button(new Rect(Screen.width / 30, Screen.height * 99 / 100 - Screen.width / 8, Screen.width / 7, Screen.width / 9), f) && PlayerPrefs.GetInt("Money") >= 10)
		{
			if (Application.loadedLevelName == "basegameoffline")
			{
				// In basegameoffline, the player's stats object is placed at the links x and
				// carries the stored frankiedamage and frankiehealth as its x and y angles.
				Instantiate(stats, new Vector3(PlayerPrefs.GetFloat("links"), 0.3f, -0.59f), Quaternion.Euler(PlayerPrefs.GetInt("frankiedamage"), PlayerPrefs.GetInt("frankiehealth"), 0f));
			}
			// The player's side test is the reverse of the computer's: z above zero uses rechts.
			// With nonzero z the two spawn on opposite sides; at exactly zero both use links.
			if (transform.position.z > 0f)
			{
				Instantiate(frankie, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.3f, -0.59f), Quaternion.Euler(0f, 90f, 0f));
			}
			else
			{
				Instantiate(frankie, new Vector3(PlayerPrefs.GetFloat("links"), 0.3f, -0.59f), Quaternion.Euler(0f, 270f, 0f));
			}
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 10);
			// Places the pay object at a position scaled from the screen size, about (102, 512, 0)
			// at 1020 by 632.
			Instantiate(payf, new Vector3(0.1f * Screen.width, 0.81f * Screen.height, 0f), Quaternion.Euler(0f, 0f, 0f));
			// Range(0, 2) returns 0 or 1, so each clip has an even chance.
			int geld = UnityEngine.Random.Range(0, 2);
			if (geld == 0)
			{
				geldsound = geldsound1;
			}
			else
			{
				geldsound = geldsound2;
			}
			GetComponent<AudioSource>().PlayOneShot(geldsound);
		}
		if (PlayerPrefs.GetInt("Money") >= 25)
		{
			GUI.color = Color.white;
		}
		else
		{
			GUI.color = Color.black;
		}
		if (GUI.Button(new Rect(Screen.width / 30 + Screen.width * 1 / 5.1f, Screen.height * 99 / 100 - Screen.width / 8, Screen.width / 7, Screen.width / 9), m) && PlayerPrefs.GetInt("Money") >= 25)
		{
			if (Application.loadedLevelName == "basegameoffline")
			{
				Instantiate(stats, new Vector3(PlayerPrefs.GetFloat("links"), 0.3f, -0.59f), Quaternion.Euler(PlayerPrefs.GetInt("momodamage"), PlayerPrefs.GetInt("momohealth"), 0f));
			}
			if (transform.position.z > 0f)
			{
				Instantiate(momo, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.3f, -0.59f), Quaternion.Euler(0f, 90f, 0f));
			}
			else
			{
				Instantiate(momo, new Vector3(PlayerPrefs.GetFloat("links"), 0.3f, -0.59f), Quaternion.Euler(0f, 270f, 0f));
			}
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 25);
			Instantiate(paym, new Vector3(0.1f * Screen.width, 0.81f * Screen.height, 0f), Quaternion.Euler(0f, 0f, 0f));
			int geld = UnityEngine.Random.Range(0, 2);
			if (geld == 0)
			{
				geldsound = geldsound1;
			}
			else
			{
				geldsound = geldsound2;
			}
			GetComponent<AudioSource>().PlayOneShot(geldsound);
		}
		if (PlayerPrefs.GetInt("Money") >= 50)
		{
			GUI.color = Color.white;
		}
		else
		{
			GUI.color = Color.black;
		}
		if (GUI.Button(new Rect(Screen.width / 30 + Screen.width * 2 / 5.1f, Screen.height * 99 / 100 - Screen.width / 8, Screen.width / 7, Screen.width / 9), r) && PlayerPrefs.GetInt("Money") >= 50)
		{
			if (Application.loadedLevelName == "basegameoffline")
			{
				Instantiate(stats, new Vector3(PlayerPrefs.GetFloat("links"), 0.23f, -0.59f), Quaternion.Euler(PlayerPrefs.GetInt("ramdamage"), PlayerPrefs.GetInt("ramhealth"), 0f));
			}
			if (transform.position.z > 0f)
			{
				Instantiate(ram, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.23f, -0.59f), Quaternion.Euler(0f, 90f, 0f));
			}
			else
			{
				Instantiate(ram, new Vector3(PlayerPrefs.GetFloat("links"), 0.23f, -0.59f), Quaternion.Euler(0f, 270f, 0f));
			}
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 50);
			Instantiate(payr, new Vector3(0.1f * Screen.width, 0.81f * Screen.height, 0f), Quaternion.Euler(0f, 0f, 0f));
			int geld = UnityEngine.Random.Range(0, 2);
			if (geld == 0)
			{
				geldsound = geldsound1;
			}
			else
			{
				geldsound = geldsound2;
			}
			GetComponent<AudioSource>().PlayOneShot(geldsound);
		}
		if (PlayerPrefs.GetInt("Money") >= 35)
		{
			GUI.color = Color.white;
		}
		else
		{
			GUI.color = Color.black;
		}
		// The rat button also needs spawn to be 0. It spawns at a fixed x of 15 or -15 rather than
		// the stored links and rechts values, and makes no stats object.
		if (GUI.Button(new Rect(Screen.width / 30 + Screen.width * 3 / 5.1f, Screen.height * 99 / 100 - Screen.width / 8, Screen.width / 7, Screen.width / 9), R) && PlayerPrefs.GetInt("Money") >= 35 && spawn == 0)
		{
			if (transform.position.z > 0f)
			{
				Instantiate(rat, new Vector3(15f, 0.3f, -0.59f), Quaternion.Euler(0f, 90f, 0f));
			}
			else
			{
				Instantiate(rat, new Vector3(-15f, 0.3f, -0.59f), Quaternion.Euler(0f, 270f, 0f));
			}
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 35);
			Instantiate(payR, new Vector3(0.1f * Screen.width, 0.81f * Screen.height, 0f), Quaternion.Euler(0f, 0f, 0f));
			spawn = 1;
			StartCoroutine(wait(0.1f));
			int geld = UnityEngine.Random.Range(0, 2);
			if (geld == 0)
			{
				geldsound = geldsound1;
			}
			else
			{
				geldsound = geldsound2;
			}
			GetComponent<AudioSource>().PlayOneShot(geldsound);
		}
		if (PlayerPrefs.GetInt("Money") >= 50)
		{
			GUI.color = Color.white;
		}
		else
		{
			GUI.color = Color.black;
		}
		if (GUI.Button(new Rect(Screen.width / 30 + Screen.width * 4 / 5.1f, Screen.height * 99 / 100 - Screen.width / 8, Screen.width / 7, Screen.width / 9), S) && PlayerPrefs.GetInt("Money") >= 50)
		{
			if (Application.loadedLevelName == "basegameoffline")
			{
				Instantiate(stats, new Vector3(PlayerPrefs.GetFloat("links"), 0.51f, -0.59f), Quaternion.Euler(PlayerPrefs.GetInt("sheepdamage"), PlayerPrefs.GetInt("sheephealth"), 0f));
			}
			if (transform.position.z > 0f)
			{
				Instantiate(sheep, new Vector3(PlayerPrefs.GetFloat("rechts"), 0.51f, -0.59f), Quaternion.Euler(0f, 90f, 0f));
			}
			else
			{
				Instantiate(sheep, new Vector3(PlayerPrefs.GetFloat("links"), 0.51f, -0.59f), Quaternion.Euler(0f, 270f, 0f));
			}
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 50);
			Instantiate(pays, new Vector3(0.1f * Screen.width, 0.81f * Screen.height, 0f), Quaternion.Euler(0f, 0f, 0f));
			int geld = UnityEngine.Random.Range(0, 2);
			if (geld == 0)
			{
				geldsound = geldsound1;
			}
			else
			{
				geldsound = geldsound2;
			}
			GetComponent<AudioSource>().PlayOneShot(geldsound);
		}
		if (PlayerPrefs.GetInt("Money") >= 35)
		{
			GUI.color = Color.white;
		}
		else
		{
			GUI.color = Color.black;
		}
		// The bird button sits above the row at y = width/18, in the sheep's column. Its side test
		// sends z below zero to x -15 facing 270, and it reuses the rat's pay object.
		if (GUI.Button(new Rect(Screen.width / 30 + Screen.width * 4 / 5.1f, Screen.width / 18, Screen.width / 7, Screen.width / 9), B) && PlayerPrefs.GetInt("Money") >= 35)
		{
			if (transform.position.z < 0f)
			{
				Instantiate(bird, new Vector3(-15f, 1.1f, -0.59f), Quaternion.Euler(0f, 270f, 0f));
			}
			else
			{
				Instantiate(bird, new Vector3(15f, 1.1f, -0.59f), Quaternion.Euler(0f, 90f, 0f));
			}
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 35);
			Instantiate(payR, new Vector3(0.1f * Screen.width, 0.81f * Screen.height, 0f), Quaternion.Euler(0f, 0f, 0f));
			int geld = UnityEngine.Random.Range(0, 2);
			if (geld == 0)
			{
				geldsound = geldsound1;
			}
			else
			{
				geldsound = geldsound2;
			}
			GetComponent<AudioSource>().PlayOneShot(geldsound);
		}
		// Resets the tint, since the last button may have left it black.
		GUI.color = Color.white;
		if (giveup)
		{
			GUIStyle buttonstyle = new GUIStyle("button");
			// Font sizes scale with screen height against 632: 40 and 60 at 632 pixels, 80 and 120
			// at 1264.
			buttonstyle.fontSize = Mathf.RoundToInt(40 * Screen.height / 632f);
			GUIStyle guitexturestyle = new GUIStyle("box");
			guitexturestyle.fontSize = Mathf.RoundToInt(60 * Screen.height / 632f);
			GUI.color = Color.white;
			GUI.Box(new Rect(Screen.width / 4, Screen.height / 6, Screen.width / 2, Screen.height / 2), "Give up?", guitexturestyle);
			if (GUI.Button(new Rect(Screen.width / 3.3f, Screen.height / 3, Screen.width / 7, Screen.width / 7), "Yes", buttonstyle))
			{
				Application.LoadLevel("mainmenu");
			}
			GUI.color = Color.red;
			if (GUI.Button(new Rect(Screen.width / 3.3f, Screen.height / 3, Screen.width / 7, Screen.width / 7), "Yes", buttonstyle))
			{
				// Ends a legacy Network session if this instance is a server or a client, then
				// loads the multiplayer scene.
				if (Network.isServer || Network.isClient)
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
			if (GUI.Button(new Rect(Screen.width / 1.8f, Screen.height / 3, Screen.width / 7, Screen.width / 7), "No", buttonstyle))
			{
				giveup = false;
			}
		}
	}

	/// <summary>
	/// Clears the rat-button lockout after l seconds.
	/// </summary>
	public IEnumerator wait(float l)
	{
		yield return new WaitForSeconds(l);
		spawn = 0;
	}

	public void Main()
	{
	}
}
