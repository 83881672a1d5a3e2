/*
 * Runs the offline match's health bar and end screen. Each frame it turns the two bases' damage
 * counts into the bar width and freezes time when the bar reaches either end. OnGUI then shows a
 * win or loss box with menu and rematch buttons. On the first end-screen pass it works out
 * experience from match time, level and difficulty, and a coroutine adds it to PlayerPrefs one
 * point at a time, levelling up at 100.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class basehealthoffline : MonoBehaviour
{

	public GameObject linksbase;

	public GameObject rechtsbase;

	public bool gewonnen;

	public bool expgiven;

	public GameObject level;

	public GameObject exp;

	public GameObject expback;

	public GameObject revenge;

	public bool rev;

	public AudioClip levelup;

	// Use this for initialization
	void Start()
	{
		// Cleared on load; OnGUI shows the enemy-left message only while this is 1 and rev is
		// true.
		PlayerPrefs.SetInt("enemyleft", 0);
		rev = false;
		// The start time feeds the experience formula; in scene index 1 the value already stored
		// is kept.
		if (Application.loadedLevel != 1)
			PlayerPrefs.SetFloat("starttime", Time.time);
		expgiven = false;
		level.GetComponent<Text>().enabled = false;
		exp.GetComponent<GUITexture>().enabled = false;
		expback.GetComponent<GUITexture>().enabled = false;
		gewonnen = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		level.GetComponent<Text>().text = "Level " + PlayerPrefs.GetFloat("level");

		if (Network.isClient || GameObject.Find("Main Camera").transform.position.z > 0f)
		{
			// The bar starts at minus half the screen and each damage point shifts it by
			// Screen.width/75 with integer division: at 1000 px, left damage 10 and right 0 give
			// -500 + 133 = -367.
			int health = -Screen.width / 2 + linksbase.GetComponent<basis>().damagee * Screen.width / 75 - rechtsbase.GetComponent<basis>().damagee * Screen.width / 75;
			GetComponent<GUITexture>().pixelInset = new Rect(GetComponent<GUITexture>().pixelInset.x, GetComponent<GUITexture>().pixelInset.y, health, GetComponent<GUITexture>().pixelInset.height);
		}
		else
		{
			// Mirrored view: the signs flip, so left damage pushes the bar toward -Screen.width
			// instead.
			int health = -Screen.width / 2 - linksbase.GetComponent<basis>().damagee * Screen.width / 75 + rechtsbase.GetComponent<basis>().damagee * Screen.width / 75;
			GetComponent<GUITexture>().pixelInset = new Rect(GetComponent<GUITexture>().pixelInset.x, GetComponent<GUITexture>().pixelInset.y, health, GetComponent<GUITexture>().pixelInset.height);
		}

		// Width 0 or more is a win and -Screen.width-1 or less is a loss; at 1000 px, 38 net hits
		// give 506, which reaches either end.
		if (GetComponent<GUITexture>().pixelInset.width >= 0)
		{
			gewonnen = true;
			// The near-zero time scale marks the match as over and is the value OnGUI checks for.
			Time.timeScale = 0.001f;
		}
		else if (GetComponent<GUITexture>().pixelInset.width <= -Screen.width - 1)
		{
			gewonnen = false;
			Time.timeScale = 0.001f;
		}
		if (GetClosestObject("revenge") != null)
		{
			// A revenge-tagged object at exactly x 2 restores normal time before basegame loads.
			if (GetClosestObject("revenge").transform.position.x == 2)
			{
				Time.timeScale = 1;
				Application.LoadLevel("basegame");
			}
		}

	}

	void OnGUI()
	{
		if (Time.timeScale == 0.001f)
		{
			GUIStyle esamall = new GUIStyle("button");
			// Font sizes scale against a 632 px reference height: at 1264 px the small button font
			// is 80.
			esamall.fontSize = Mathf.RoundToInt(40 * Screen.height / 632f);

			GUIStyle esa = new GUIStyle("button");
			esa.fontSize = Mathf.RoundToInt(60 * Screen.height / 632f);

			GUIStyle box = new GUIStyle("box");
			box.fontSize = Mathf.RoundToInt(60 * Screen.height / 632f);

			PlayerPrefs.SetInt("Money", 0);
			level.GetComponent<Text>().enabled = true;
			exp.GetComponent<GUITexture>().enabled = true;
			expback.GetComponent<GUITexture>().enabled = true;

			GameObject.Find("Main Camera").GetComponent<touch>().enabled = false;

			// OnGUI runs several times per frame, so this flag keeps the experience award and
			// coroutine to a single run per match.
			if (!expgiven)
			{
				expgiven = true;
				// At 120 s and level 3, scene 1 gives 120/9/2 = 6.67, so 6; elsewhere difficulty 0
				// gives (20 + 2)/8 = 2.75, so 2, difficulty 5 divides by 4 and the rest by 2.
				if (Application.loadedLevel == 1)
					PlayerPrefs.SetInt("gainedexp", (int)(((Time.time - PlayerPrefs.GetFloat("starttime")) / (6 + 1.5f * (PlayerPrefs.GetFloat("level") - 1))) / 2));
				else if (PlayerPrefs.GetInt("difficulty") == 0)
					PlayerPrefs.SetInt("gainedexp", (int)(((Time.time - PlayerPrefs.GetFloat("starttime")) / 6 + (PlayerPrefs.GetFloat("level") - 1)) / 8));
				else if (PlayerPrefs.GetInt("difficulty") == 5)
					PlayerPrefs.SetInt("gainedexp", (int)(((Time.time - PlayerPrefs.GetFloat("starttime")) / 6 + (PlayerPrefs.GetFloat("level") - 1)) / 4));
				else
					PlayerPrefs.SetInt("gainedexp", (int)(((Time.time - PlayerPrefs.GetFloat("starttime")) / 6 + (PlayerPrefs.GetFloat("level") - 1)) / 2));

				// A win, meaning the bar is at or above 0, doubles the award.
				if (GetComponent<GUITexture>().pixelInset.width >= 0)
					PlayerPrefs.SetInt("gainedexp", PlayerPrefs.GetInt("gainedexp") * 2);

				StartCoroutine(getexp(PlayerPrefs.GetInt("gainedexp")));
			}
			
			if (gewonnen)
			{
				GUI.color = Color.green;
				if (PlayerPrefs.GetInt("enemyleft") == 1 && rev == true)
					GUI.Box(new Rect(Screen.width / 4, Screen.height / 6, Screen.width / 2, Screen.height / 2), "Your enemy left game", box);
				else
					GUI.Box(new Rect(Screen.width / 4, Screen.height / 6, Screen.width / 2, Screen.height / 2), "You Won !!!", box);
			}
			else
			{
				GUI.color = Color.red;
				if (PlayerPrefs.GetInt("enemyleft") == 1 && rev == true)
					GUI.Box(new Rect(Screen.width / 4, Screen.height / 6, Screen.width / 2, Screen.height / 2), "Your enemy left game", box);
				else
					GUI.Box(new Rect(Screen.width / 4, Screen.height / 6, Screen.width / 2, Screen.height / 2), "<color=red>You lost</color>", box);
			}

			GUI.color = new Color(0.5f, 0.5f, 0.5f);



			GUI.color = Color.white;

			// Button height uses Screen.width/15 so the buttons keep their shape across
			// resolutions.
			if (GUI.Button(new Rect(Screen.width / 3, Screen.height / 2.5f, Screen.width / 3, Screen.width / 15), "<color=white>Back To Menu</color>", esamall))
			{
				Application.LoadLevel("mainmenu");
			}

			if (rev == true)
				GUI.backgroundColor = Color.black;

			// The rematch reloads the offline scene and is hidden once the enemy has left.
			if (PlayerPrefs.GetInt("enemyleft") != 1 && GUI.Button(new Rect(Screen.width / 3, Screen.height / 1.9f, Screen.width / 3, Screen.width / 15), "Revenge?", esamall))
			{
				Application.LoadLevel("basegameoffline");
			}
		}
	}

	public IEnumerator getexp(int wieviel)
	{
		// Maps exp onto the bar as exp*width*400/102000: at 1000 px, exp 50 gives -1000 + 196 =
		// -804.
		int health = -Screen.width + PlayerPrefs.GetInt("exp") * Screen.width * 400 / 102000;
		exp.GetComponent<GUITexture>().pixelInset = new Rect(exp.GetComponent<GUITexture>().pixelInset.x, exp.GetComponent<GUITexture>().pixelInset.y, health, exp.GetComponent<GUITexture>().pixelInset.height);

		yield return new WaitForSeconds(0.001f);
		exp.GetComponent<AudioSource>().Play();

		for (int i = 0; i < wieviel; i++)
		{
			PlayerPrefs.SetInt("exp", PlayerPrefs.GetInt("exp") + 1);

			health = -Screen.width + PlayerPrefs.GetInt("exp") * Screen.width * 400 / 102000;
			exp.GetComponent<GUITexture>().pixelInset = new Rect(exp.GetComponent<GUITexture>().pixelInset.x, exp.GetComponent<GUITexture>().pixelInset.y, health, exp.GetComponent<GUITexture>().pixelInset.height);

			// WaitForSeconds uses scaled time, so under the 0.001 time scale this wait lasts about
			// 0.015 real seconds.
			yield return new WaitForSeconds(0.000015f);

			// At exactly 100 the player gains a level and 3 perks and exp returns to 0, so a large
			// award can cross several levels.
			if (PlayerPrefs.GetInt("exp") == 100)
			{
				GetComponent<AudioSource>().PlayOneShot(levelup);
				PlayerPrefs.SetFloat("level", PlayerPrefs.GetFloat("level") + 1);
				PlayerPrefs.SetInt("perks", PlayerPrefs.GetInt("perks") + 3);
				yield return new WaitForSeconds(0.0005f);
				PlayerPrefs.SetInt("exp", 0);

				health = -Screen.width + PlayerPrefs.GetInt("exp") * Screen.width * 400 / 102000;
				exp.GetComponent<GUITexture>().pixelInset = new Rect(exp.GetComponent<GUITexture>().pixelInset.x, exp.GetComponent<GUITexture>().pixelInset.y, health, exp.GetComponent<GUITexture>().pixelInset.height);

			}
		}

		exp.GetComponent<AudioSource>().Stop();
	}

	/// <summary>
	/// Gives the nearest object with the tag, or null if there is none; because of &lt;=, a tie
	/// goes to the later one.
	/// </summary>
	public virtual GameObject GetClosestObject(string tag)
	{
		GameObject[] targets;
		targets = GameObject.FindGameObjectsWithTag(tag);
		GameObject closest = null;
		foreach (GameObject target in targets)
		{
			if (!closest)
				closest = target;
			if (Vector3.Distance(transform.position, target.transform.position) <= Vector3.Distance(transform.position, closest.transform.position))
				closest = target;
		}
		return closest;
	}
}
