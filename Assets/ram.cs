/*
 * Drives one melee unit that walks along the x axis toward the opposing base, fights enemies it
 * meets and queues behind allies. Its facing decides its side, its walking direction and which
 * base it attacks: eulerAngles.y above 180 moves it toward +x and targets "rechtsbasis". Start
 * sets its stats once. Update then runs a string-keyed state machine that calls walk or idle each
 * frame or starts one of the coroutines fight, hitbasis, check or die. The immun, checking and
 * dead flags keep each coroutine to one running copy. OnCollisionEnter decides what is ahead and
 * switches the state.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ram : MonoBehaviour
{
	/// <summary>
	/// One of "walk", "idle", "fight", "basehit" or "die"; Update, the collision handler and check
	/// move the unit between these states.
	/// </summary>
	public string status;
	public int hp;
	public int maxhp;
	public GameObject healthbar;
	public GameObject maxhealthbar;
	public int punchdamage;
	public GameObject vor;
	public GameObject hinter;
	/// <summary>
	/// Busy flag shared by fight and hitbasis: 1 while either coroutine runs, reset to 0 at its end
	/// so Update can start the next strike.
	/// </summary>
	public int immun;
	/// <summary>
	/// The rat currently overlapping this unit; ratimmun makes each rat deal damage only once, and
	/// it is cleared when a different rat arrives.
	/// </summary>
	public GameObject aktuelleratte;
	public bool ratimmun;
	/// <summary>
	/// dead is set as soon as the die coroutine starts; realdead only just before the object is
	/// destroyed, which check uses to stop waiting behind this unit.
	/// </summary>
	public bool dead;
	public bool realdead;
	/// <summary>
	/// Guards the check coroutine so Update starts at most one at a time while idle.
	/// </summary>
	public bool checking;
	public GameObject bam;
	public AudioClip geldsound;
	public AudioClip geldsound1;
	public AudioClip geldsound2;
	public GameObject givemoney;
	public AudioClip punch1;
	public AudioClip punch2;
	public AudioClip punch3;
	public AudioClip punch4;
	public AudioClip diee;
	public GameObject enemybase;

	public void Start()
	{
		// Random.Range with int bounds excludes the upper bound, so this yields 0 or 1 and picks
		// one of the two money sounds with equal odds.
		int zufall = Random.Range(0, 2);
		
		if (zufall == 0)
		{
			geldsound = geldsound1;
		}
		else
		{
			geldsound = geldsound2;	
		}
		
		if (Network.isServer || Network.isClient || Application.loadedLevelName != "basegameoffline")
		{
			// Units on the local player's side (server with x below 0, client with x above 0) use
			// the player's upgrade levels. All others use the enemy levels.
			if (Network.isServer == true && this.transform.position.x < 0 || Network.isClient == true && this.transform.position.x > 0)
			{
				// Integer math multiplies before dividing: level 3 gives 25 + 150/15 = 35 damage
				// and 50 + 300/15 = 70 hp. Level 1 gives 25 + 50/15 = 28, because the division
				// truncates.
				punchdamage = 25 + PlayerPrefs.GetInt("ramdamage") * 50 / 15;
				hp = 50 + PlayerPrefs.GetInt("ramhealth") * 100 / 15;
			}
			else
			{
				punchdamage = 25 + PlayerPrefs.GetInt("enemyrp") * 50 / 15;
				hp = 50 + PlayerPrefs.GetInt("enemyrh") * 100 / 15;

				// Each enemy unit spawned this way costs the stored enemy budget 50.
				PlayerPrefs.SetInt("enemymoney", PlayerPrefs.GetInt("enemymoney") - 50);
			}
		}
		else if (Application.loadedLevelName == "basegameoffline")
		{
			// Offline, the spawner passes the levels through the rotation of the nearest "stats"
			// object (x for damage, y for health). That object is destroyed after it is read, so
			// the next unit finds its own.
			GameObject stats = GetClosestObject("stats");
			
			punchdamage = (int)(25 + (stats.transform.eulerAngles.x * 50)/15);
			hp = (int)(50 + (stats.transform.eulerAngles.y * 100)/15);
			
			Destroy(stats);
		}
		
		// maxhp is fixed here and later scales both the rat damage and the health bar shrink.
		maxhp = hp;
		checking = false;
		status = "walk";
		immun = 0;
		dead = false;
		realdead = false;
		ratimmun = false;
		
		if (isserverposition() == false)
		{
			enemybase = GameObject.Find("linksbasis");
		}
		else
		{
			enemybase = GameObject.Find("rechtsbasis");
		}
		
		// Same test that die uses to pay out money: the health bars are removed from units that
		// belong to the other player on this machine, and in level 2 from every unit facing below
		// 180.
		if ((isserverposition() == true && Network.isClient == true) || (isserverposition() == false && Network.isServer == true) || (isserverposition() == false && Application.loadedLevel == 2))
		{
			Destroy(healthbar);
			Destroy(maxhealthbar);
		}
		else if (Application.loadedLevel == 1)
		{
			// In level 1 the camera side decides whose bars stay: a camera with z above 0 keeps
			// bars only on units facing below 180, and one with z below 0 keeps bars only on units
			// facing above 180.
			if (isserverposition() == true && GameObject.Find("Main Camera").transform.position.z > 0)
			{
				Destroy(healthbar);
				Destroy(maxhealthbar);
			}
			
			if (isserverposition() == false && GameObject.Find("Main Camera").transform.position.z < 0)
			{
				Destroy(healthbar);
				Destroy(maxhealthbar);
			}
		}
		
		// Mirrors the bar's z so it sits on the camera's side of the lane when viewed from
		// positive z.
		if (isserverposition() == false && GameObject.Find("Main Camera").transform.position.z > 0)
		{
			Vector3 pos = healthbar.transform.position;
			pos.z = healthbar.transform.position.z * -1;
			healthbar.transform.position = pos;
		}
	}
	
	public void Update()
	{
		// Rat contact is detected by position, not by collision: a "Player" object whose rounded x
		// equals this unit's rounded x counts as overlapping.
		if (GameObject.Find("Rat(Clone)") != null)
		{
			if (Mathf.Round(GetClosestObject("Player").transform.position.x) == Mathf.Round(this.transform.position.x))
			{
				if (aktuelleratte != GetClosestObject("Player"))
				{
					aktuelleratte = GetClosestObject("Player");
					ratimmun = false;
				}

				// Damage applies only when rat and unit face opposite ways, i.e. the rat belongs
				// to the other side.
				if (this.transform.eulerAngles.y < 180 && GetClosestObject("Player").transform.eulerAngles.y > 180)
				{
					if (ratimmun == false)
					{
						ratimmun = true;
						ratdamage();
					}	
				}
				else if (this.transform.eulerAngles.y > 180 && GetClosestObject("Player").transform.eulerAngles.y < 180)
				{
					if (ratimmun == false)
					{
						ratimmun = true;
						ratdamage();
					}					
				}
			}
		}

		// Zero or negative hp forces "die" every frame. The dead flag below keeps die from
		// starting twice.
		if (hp <= 0)
		{
			status = "die";
		}
		
		/* STATUS */
		if (status == "walk")
		{
			walk();
		}
		else if (status == "idle")
		{
			idle();
			
			// checking stays true until check finishes, so an idle unit polls what is ahead once
			// per check run, not once per frame.
			if (checking == false)
			{
				checking = true;
				StartCoroutine(check());
			}
		}
		else if (status == "fight")
		{
			if (immun == 0)
			{
				immun = 1;
				StartCoroutine(fight());
			}
		}
		else if (status == "die")
		{
			if (dead == false)
			{
				dead = true;
				StartCoroutine(die());
			}
		}
		else if (status == "basehit")
		{
			if (immun == 0)
			{
				immun = 1;
				StartCoroutine(hitbasis());
			}			
		}
		
		/* Schauen, ob vor einem Gegenstand noch ein Fighter ist */
		if (vor != null && hp > 0)
		{
			/* Prüfen ob Enemy schon kaputt ist... */
			if (vor.name == "Ram(Clone)")
			{
				// The unit ahead is identified by its clone name. A unit already flagged dead
				// makes this one stop punching and wait, and check later sends it walking.
				if (vor.gameObject.GetComponent<ram>().dead)
				{
					status = "idle";
				}
			}
			else if (vor.name == "Frankie(Clone)")
			{
				if (vor.gameObject.GetComponent<frankie>().dead)
				{
					status = "idle";
				}
			}
			else if (vor.name == "Momo(Clone)")
			{
				if (vor.gameObject.GetComponent<momo>().dead)
				{
					status = "idle";
				}
			}
			else if (vor.name == "Sheep(Clone)")
			{
				if (vor.gameObject.GetComponent<sheep>().dead)
				{
					status = "idle";
				}
			}
		}
		
		// Reaching x = 9 while moving right or x = -9 while moving left means the unit is at the
		// opposing base. It switches to attacking it unless it is fighting or dying.
		if (this.transform.position.x >= 9 && this.transform.eulerAngles.y > 180)
		{
			if (status != "fight" && status != "die")
			{
				status = "basehit";
			}
		}
		else if (this.transform.position.x <= -9 && this.transform.eulerAngles.y < 180)
		{
			if (status != "fight" && status != "die")
			{
				status = "basehit";
			}
		}
	}
	
	public void OnCollisionEnter(Collision collision)
	{
		// Objects tagged "stone" are ignored entirely: no state change, no snapping, and physics
		// stays on.
		if (collision.gameObject.tag != "stone")
		{
			// Only the first contact is recorded. For a unit facing above 180 (moving +x), an
			// object with larger x is ahead, otherwise behind; for one facing below 180 it is the
			// reverse.
			if (vor == null)
			{
				if (this.transform.eulerAngles.y > 180)
				{
					if (this.transform.position.x < collision.transform.position.x)
					{
						vor = collision.gameObject;
					}
					else
					{
						hinter = collision.gameObject;
					}
				}
				else if (this.transform.eulerAngles.y < 180)
				{
					if (this.transform.position.x > collision.transform.position.x)
					{
						vor = collision.gameObject;
					}
					else
					{
						hinter = collision.gameObject;
					}
				}
			}
			
			// Same facing means a unit of the same side. The unit only stops if that ally is
			// ahead, and it does not interrupt a running fight or base attack.
			if ((collision.transform.eulerAngles.y < 180 && this.transform.eulerAngles.y < 180) || (collision.transform.eulerAngles.y > 180 && this.transform.eulerAngles.y > 180))
			{
				if (status != "fight" && status != "basehit")
				{
					if (this.transform.eulerAngles.y > 180)
					{
						if (this.transform.position.x < collision.transform.position.x)
						{
							status = "idle";
						}
					}
					else if (this.transform.eulerAngles.y < 180)
					{
						if (this.transform.position.x > collision.transform.position.x)
						{
							status = "idle";
						}
					}
				}
			}
			else
			{
				// Opposite facing starts a fight, but the target is the stored vor, not
				// necessarily the object just hit, and only while vor still has hp.
				if (vor != null)
				{
					if (vor.name == "Ram(Clone)")
					{
						if (vor.GetComponent<ram>().hp > 0)
						{
							status = "fight";
						}
					}
					else if (vor.name == "Sheep(Clone)")
					{
						if (vor.GetComponent<sheep>().hp > 0)
						{
							status = "fight";
						}
					}
					else if (vor.name == "Momo(Clone)")
					{
						if (vor.GetComponent<momo>().hp > 0)
						{
							status = "fight";
						}
					}
					else if (vor.name == "Frankie(Clone)")
					{
						if (vor.GetComponent<frankie>().hp > 0)
						{
							status = "fight";
						}
					}
				}
			}
			
			// Snaps facing to exactly 90 or 270 so that later side tests and walking direction are
			// not thrown off by small rotations from the physics contact.
			if (this.transform.eulerAngles.y < 180)
			{
				Vector3 angles = this.transform.eulerAngles;
				
				angles.y = 90;
				this.transform.eulerAngles = angles;
			}
			
			if (this.transform.eulerAngles.y > 180)
			{
				Vector3 angles = this.transform.eulerAngles;
				
				angles.y = 270;
				this.transform.eulerAngles = angles;
			}
			
			// Kinematic stops physics pushing the unit; walk turns physics back on each frame it
			// moves.
			GetComponent<Rigidbody>().isKinematic = true;
		}
	}
	
	public virtual void walk()
	{
		GetComponent<Animation>().Play("ram_walk");
		
		// Translating along negative local forward at 2 units per second moves a 270-facing unit
		// toward +x and a 90-facing unit toward -x. A facing of exactly 180 matches neither test
		// and does not move.
		if (this.transform.eulerAngles.y < 180)
		{
			GetComponent<Rigidbody>().isKinematic = false;
			transform.Translate(Vector3.forward * Time.deltaTime * -2);
		}
		
		if (this.transform.eulerAngles.y > 180)
		{
			GetComponent<Rigidbody>().isKinematic = false;
			transform.Translate(Vector3.forward * Time.deltaTime * -2);
		}
	}
	
	public virtual void idle()
	{
		GetComponent<Animation>().Play("ram_stand");
	}
	
	public virtual IEnumerator fight()
	{
		GetComponent<Animation>()["ram_run_stop"].speed = 1.2f;
		GetComponent<Animation>().Play("ram_run_stop", PlayMode.StopAll);
		
		// About 0.57 s into the animation the blow lands. vor and this unit's hp are checked again
		// because either may have changed during the wait.
		yield return new WaitForSeconds(0.56666666f);
		
		if (vor != null && hp > 0)
		{
			if (vor.name == "Ram(Clone)")
			{
				vor.GetComponent<ram>().damage(punchdamage);
			}
			else if (vor.name == "Frankie(Clone)")
			{
				vor.GetComponent<frankie>().damage(punchdamage);
			}
			else if (vor.name == "Momo(Clone)")
			{
				vor.GetComponent<momo>().damage(punchdamage);
			}
			else if (vor.name == "Sheep(Clone)")
			{
				vor.GetComponent<sheep>().damage(punchdamage);
			}
			
			// Random.Range(1, 5) returns 1 to 4, so each of the four punch sounds is equally
			// likely.
			int zufall = Random.Range(1, 5);
			if (zufall == 1)
			{
				GetComponent<AudioSource>().PlayOneShot(punch1);
			}
			else if (zufall == 2)
			{
				GetComponent<AudioSource>().PlayOneShot(punch2);
			}
			else if (zufall == 3)
			{
				GetComponent<AudioSource>().PlayOneShot(punch3);
			}
			else if (zufall == 4)
			{
				GetComponent<AudioSource>().PlayOneShot(punch4);
			}
		}
		
		// The hit effect is placed toward the front of the unit and on the camera's side of the
		// lane, rotated to face whichever camera is in use.
		if (hp > 0)
		{
			if (GameObject.Find("Main Camera").transform.position.z < 0)
			{
				if (this.transform.eulerAngles.y > 180)
				{
					Instantiate(bam, new Vector3(this.transform.position.x + 0.7f, this.transform.position.y + 0.55f, -2.09f), Quaternion.Euler(-30, 180, 0));
				}
				else
				{
					Instantiate(bam, new Vector3(this.transform.position.x - 0.7f, this.transform.position.y + 0.55f, -2.09f), Quaternion.Euler(-30, 180,0));
				}
			}
			else
			{
				if (this.transform.eulerAngles.y > 180)
				{
					Instantiate(bam, new Vector3(this.transform.position.x + 0.7f, this.transform.position.y + 0.55f, 0.91f), Quaternion.Euler(-30, 0, 0));
				}
				else
				{
					Instantiate(bam, new Vector3(this.transform.position.x - 0.7f, this.transform.position.y + 0.55f, 0.91f), Quaternion.Euler(-30, 0, 0));
				}
			}
			
			// A second wait completes a strike cycle of about 1.13 s. A unit with no hp left skips
			// it and releases immun at once.
			yield return new WaitForSeconds(0.56666666f);
			
			if (vor != null && hp > 0)
			{
				if (vor.name == "Ram(Clone)")
				{
					if (vor.gameObject.GetComponent<ram>().dead)
					{
						status = "idle";
					}
				}
				else if (vor.name == "Frankie(Clone)")
				{
					if (vor.gameObject.GetComponent<frankie>().dead)
					{
						status = "idle";
					}
				}
				else if (vor.name == "Momo(Clone)")
				{
					if (vor.gameObject.GetComponent<momo>().dead)
					{
						status = "idle";
					}
				}
				else if (vor.name == "Sheep(Clone)")
				{
					if (vor.gameObject.GetComponent<sheep>().dead)
					{
						status = "idle";
					}
				}
			}
		}
		
		immun = 0;
	}
	
	public virtual void ratdamage()
	{
		// Integer division: maxhp 60 loses 20 per rat, so three rats kill it. maxhp 70 loses 23
		// per rat and survives three with 1 hp.
		damage(maxhp/3);
		
		int zufall = Random.Range(1, 5);
		if (zufall == 1)
		{
			GetComponent<AudioSource>().PlayOneShot(punch1);
		}
		else if (zufall == 2)
		{
			GetComponent<AudioSource>().PlayOneShot(punch2);
		}
		else if (zufall == 3)
		{
			GetComponent<AudioSource>().PlayOneShot(punch3);
		}
		else if (zufall == 4)
		{
			GetComponent<AudioSource>().PlayOneShot(punch4);
		}
		
		if (GameObject.Find("Main Camera").transform.position.z < 0)
		{
			if (this.transform.eulerAngles.y > 180)
			{
				Instantiate(bam, new Vector3(this.transform.position.x + 0.55f, this.transform.position.y + 0.35f, -4.0f), Quaternion.Euler(-30, 180, 0));
			}
			else
			{
				Instantiate(bam, new Vector3(this.transform.position.x - 0.55f, this.transform.position.y + 0.35f, -4.0f), Quaternion.Euler(-30, 180, 0));
			}
		}
		else
		{
			if (this.transform.eulerAngles.y > 180)
			{
				Instantiate(bam, new Vector3(this.transform.position.x + 0.55f, this.transform.position.y + 0.35f, -1.0f), Quaternion.Euler(-30, 0, 0));
			}
			else
			{
				Instantiate(bam, new Vector3(this.transform.position.x - 0.55f, this.transform.position.y + 0.35f, -1.0f), Quaternion.Euler(-30, 0, 0));
			}
		}
	}
	
	/// <summary>
	/// Returns the object with the given tag nearest to this unit, or null if none exist. Because
	/// the comparison uses &lt;=, an equally distant later object replaces an earlier one.
	/// </summary>
	public virtual GameObject GetClosestObject(string tag)
	{
		GameObject[] gObjs;
		gObjs = GameObject.FindGameObjectsWithTag(tag);
		
		GameObject closestObj = null;
		
		foreach (GameObject gObj in gObjs) 
		{
			if (!closestObj)
			{
				closestObj = gObj;
			}
			if (Vector3.Distance(transform.position, gObj.transform.position) <= Vector3.Distance(transform.position, closestObj.transform.position)) 
			{
				closestObj = gObj;
			}
		}
		
		return closestObj;
	}
	
	public virtual void damage(double wieviel)
	{
		// Full bar width in pixels scaled to screen height: 678 px gives 96, 1080 px gives
		// round(103680 / 678) = 153.
		int bar = Mathf.RoundToInt(96 * Screen.height / 678f);

		// The fractional part of the damage is dropped by the int cast, applied after subtracting.
		hp = (int)(hp - wieviel);
		
		if (healthbar != null)
		{
			Rect inset = healthbar.GetComponent<GUITexture>().pixelInset;
			
			// The width shrinks by the damage's share of maxhp times bar, but not below -bar. With
			// maxhp 70 and bar 96, 35 damage removes 48 px.
			if (healthbar.GetComponent<GUITexture>().pixelInset.width - Mathf.RoundToInt((float)((wieviel/maxhp) * bar)) >= -bar)
			{
				inset.width = healthbar.GetComponent<GUITexture>().pixelInset.width - Mathf.RoundToInt((float)((wieviel/maxhp) * bar));
			}
			else
			{
				inset.width = -bar;	
			}
			
			healthbar.GetComponent<GUITexture>().pixelInset = inset;
		}
	}
	
	/// <summary>
	/// Plays the death sequence and, after 2.5 s, pays the kill reward to the side that sees this
	/// unit as an enemy. Every path ends with realdead set and the object destroyed.
	/// </summary>
	public virtual IEnumerator die()
	{
		/* Counter */
		PlayerPrefs.SetInt("counter", PlayerPrefs.GetInt("counter")-1);
		
		GetComponent<Animation>()["ram_kicked"].speed = 0.8f;
		if (GetComponent<Rigidbody>().isKinematic == false)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * 0);
		}
		
		GetComponent<AudioSource>().pitch = 1;
		GetComponent<AudioSource>().PlayOneShot(diee);
		Destroy(healthbar);
		Destroy(maxhealthbar);
		GetComponent<Animation>().Play("ram_kicked", PlayMode.StopAll);
		
		yield return new WaitForSeconds(2.5f);
		
		// Same ownership test as in Start. On the receiving machine it shows the money popup at a
		// fixed screen fraction and decrements the shared "figanz" count.
		if ((isserverposition() == true && Network.isClient == true) || (isserverposition() == false && Network.isServer == true) || (isserverposition() == false && Application.loadedLevel == 2))
		{
			Instantiate(givemoney, new Vector3(0.34f * Screen.width, 0.61f * Screen.height, 0), Quaternion.Euler(0, 0, 0));
			GetComponent<AudioSource>().PlayOneShot(geldsound);

			PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz")-1);
		}
		else if (Application.loadedLevel == 1)
		{
			if (GameObject.Find("Main Camera").transform.position.z < 0 && isserverposition() == false)
			{
				Instantiate(givemoney, new Vector3(0.34f * Screen.width, 0.61f * Screen.height, 0), Quaternion.Euler(0, 0, 0));
				GetComponent<AudioSource>().PlayOneShot(geldsound);

				PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz")-1);
			}
			else if (GameObject.Find("Main Camera").transform.position.z > 0 && isserverposition() == true)
			{
				Instantiate(givemoney, new Vector3(0.34f * Screen.width, 0.61f * Screen.height, 0), Quaternion.Euler(0, 0, 0));
				GetComponent<AudioSource>().PlayOneShot(geldsound);

				PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz")-1);
			}
		}
		else
		{
			// When no local player gets the reward, both stored CPU and enemy money grow by 11.
			PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney") + 11);
			PlayerPrefs.SetInt("enemymoney", PlayerPrefs.GetInt("enemymoney") + 11);
		}
		
		realdead = true;
		
		Destroy(gameObject);
	}

	/// <summary>
	/// Base attack cycle: one strike of about 1.13 s that deals 1 damage to the opposing base.
	/// Update restarts it while the status stays "basehit".
	/// </summary>
	public virtual IEnumerator hitbasis()
	{
		GetComponent<Animation>()["ram_run_stop"].speed = 1.2f;
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<Animation>().Play("ram_run_stop", PlayMode.StopAll);
		
		yield return new WaitForSeconds(0.56666666f);
		
		if (GameObject.Find("Main Camera").transform.position.z < 0)
		{
			if (this.transform.eulerAngles.y > 180)
			{
				Instantiate(bam, new Vector3(this.transform.position.x + 0.7f, this.transform.position.y + 0.55f, -2.09f), Quaternion.Euler(-30, 180, 0));
			}
			else
			{
				Instantiate(bam, new Vector3(this.transform.position.x - 0.7f, this.transform.position.y + 0.55f, -2.09f), Quaternion.Euler(-30, 180,0));
			}
		}
		else
		{
			if (this.transform.eulerAngles.y > 180)
			{
				Instantiate(bam, new Vector3(this.transform.position.x + 0.7f, this.transform.position.y + 0.55f, 0.91f), Quaternion.Euler(-30, 0, 0));
			}
			else
			{
				Instantiate(bam, new Vector3(this.transform.position.x - 0.7f, this.transform.position.y + 0.55f, 0.91f), Quaternion.Euler(-30, 0, 0));
			}
		}
		
		int zufall = Random.Range(1, 5);
		if (zufall == 1)
		{
			GetComponent<AudioSource>().PlayOneShot(punch1);
		}
		else if (zufall == 2)
		{
			GetComponent<AudioSource>().PlayOneShot(punch2);
		}
		else if (zufall == 3)
		{
			GetComponent<AudioSource>().PlayOneShot(punch3);
		}
		else if (zufall == 4)
		{
			GetComponent<AudioSource>().PlayOneShot(punch4);
		}
		
		// enemybase was chosen in Start from facing; the basis component on it applies the damage.
		enemybase.GetComponent<basis>().damage(1);
		
		yield return new WaitForSeconds(0.56666666f);
		
		immun = 0;
	}
	
	/// <summary>
	/// Decides whether an idle unit may walk again. A missing vor, including one already destroyed
	/// (Unity compares destroyed objects equal to null), always resumes walking.
	/// </summary>
	public IEnumerator check()
	{
		if (vor != null)
		{
			if (vor.name == "Ram(Clone)")
			{
				// A unit ahead that has finished dying is forgotten, so the next collision can
				// record a new vor.
				if (vor.GetComponent<ram>().realdead)
				{
					vor = null;	
					status = "walk";
				}
				else if (vor.GetComponent<ram>().status == "walk")
				{
					// A brief pause before following a walking unit keeps a gap so they do not
					// collide again at once. A vor that is neither dead nor walking keeps this
					// unit idle until a later check.
					yield return new WaitForSeconds(0.2f);
					status = "walk";
				}
			}
			else if (vor.name == "Frankie(Clone)")
			{
				if (vor.GetComponent<frankie>().realdead)
				{
					vor = null;	
					status = "walk";
				}
				else if (vor.GetComponent<frankie>().status == "walk")
				{
					yield return new WaitForSeconds(0.2f);
					status = "walk";
				}
			}
			else if (vor.name == "Momo(Clone)")
			{
				if (vor.GetComponent<momo>().realdead)
				{
					vor = null;	
					status = "walk";
				}
				else if (vor.GetComponent<momo>().status == "walk")
				{
					yield return new WaitForSeconds(0.2f);
					status = "walk";
				}
			}
			else if (vor.name == "Sheep(Clone)")
			{
				if (vor.GetComponent<sheep>().realdead)
				{
					vor = null;	
					status = "walk";
				}
				else if (vor.GetComponent<sheep>().status == "walk")
				{
					yield return new WaitForSeconds(0.2f);
					status = "walk";
				}
			}
		}
		else
		{
			status = "walk";
		}
		
		// Releasing the flag lets Update start the next check while the unit is still idle.
		checking = false;
	}

	/// <summary>
	/// Side test used for base choice, health bar visibility and rewards: facing above 180 counts
	/// as the server side.
	/// </summary>
	public virtual bool isserverposition()
	{
		return this.transform.eulerAngles.y > 180 ? true : false;
	}
}
