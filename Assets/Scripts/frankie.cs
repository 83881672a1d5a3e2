/*
 * Runs one fighting unit that walks along the x axis, queues behind units of its own side, fights
 * an opposing unit in front of it, strikes the enemy base once past x = ±9, and dies with a
 * payout. Start derives punch damage and hit points from a stats object or from PlayerPrefs,
 * depending on network mode and side, and removes health bars that this machine should not show.
 * Update drives a string state machine and starts the fight, hitbasis, die and check coroutines;
 * the flags immun, dead and checking keep each one from being started again while it runs.
 * OnCollisionEnter fills vor and picks idle or fight, and damage lowers hp and shrinks the bar.
 * Side comes from yaw: isserverposition is true when eulerAngles.y is above 180.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class frankie : MonoBehaviour
{
	/// <summary>
	/// State read by Update each frame: "walk", "idle", "fight", "basehit" or "die"; hp &lt;= 0
	/// forces "die" on the next frame.
	/// </summary>
	public string status;
	public int hp;
	public int maxhp;
	public GameObject healthbar;
	public GameObject maxhealthbar;
	public int punchdamage;
	/// <summary>
	/// The unit met first in the walking direction, set only while null; fight, check and Update
	/// read its dead, realdead, hp and status through its component type, chosen by the clone name.
	/// </summary>
	public GameObject vor;
	public GameObject hinter;
	/// <summary>
	/// Guard held at 1 while a fight or hitbasis coroutine runs; both coroutines set it back to 0
	/// when they finish, which lets Update start the next strike.
	/// </summary>
	public int immun;
	/// <summary>
	/// Closest "Player"-tagged object last lined up with; when it changes, ratimmun is cleared so
	/// the new object can deal its hit.
	/// </summary>
	public GameObject aktuelleratte;
	public bool ratimmun;
	public bool dead;
	/// <summary>
	/// Set by die just before the object is destroyed; check on units behind this one reads it to
	/// clear their vor and walk on.
	/// </summary>
	public bool realdead;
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
	/// <summary>
	/// Its parity alternates strikes: even plays the tail whip with 0.38 s waits, odd plays the
	/// kick with 0.46 s waits and 1.21x damage.
	/// </summary>
	public int hitcounter;
	
	public virtual void Start()
	{
		// The int overload of Range excludes the upper bound, so a is 0 or 1 and each coin sound
		// has an even chance.
		int a = UnityEngine.Random.Range(0,2);
		
		if ( a == 0 )
		{
			geldsound = geldsound1;
		}
		else
		{
			geldsound = geldsound2;
		}
		
		GameObject stats;
		// In offline play the stats object's euler angles supply the two levels, e.g. x = 15 gives
		// 9 + 15 * 18 / 15 = 27 punch damage and y = 0 gives 30 hp.
		if ( !Network.isServer && !Network.isClient && Application.loadedLevelName == "basegameoffline" )
		{
			stats = GetClosestObject( "stats" );
			punchdamage = (int)( 9 + stats.transform.eulerAngles.x * 18 / 15 );
			hp = (int)( 30 + stats.transform.eulerAngles.y * 60 / 15 );
			// The stats object is destroyed once read, so it cannot be read by a later lookup.
			UnityEngine.Object.Destroy( stats );
		}
		else if ( Network.isServer && transform.position.x < 0 || Network.isClient && transform.position.x > 0 )
		{
			punchdamage = 9 + PlayerPrefs.GetInt( "frankiedamage" ) * 18 / 15;
			hp = 30 + PlayerPrefs.GetInt( "frankiehealth" ) * 60 / 15;
		}
		else
		{
			punchdamage = 9 + PlayerPrefs.GetInt( "enemyfp" ) * 18 / 15;
			hp = 30 + PlayerPrefs.GetInt( "enemyfh" ) * 60 / 15;
			// Units built from the enemy keys also charge 10 from "enemymoney" at spawn.
			PlayerPrefs.SetInt( "enemymoney", PlayerPrefs.GetInt( "enemymoney" ) - 10 );
		}
		
		// maxhp is fixed here and later scales the health bar in damage and sets the half-health
		// hit in ratdamage.
		maxhp = hp;
		
		checking = false;
		
		status = "walk";
		immun = 0;
		dead = false;
		realdead = false;
		ratimmun = false;
		
		
		
		// The target base follows the facing: yaw up to 180 targets "linksbasis", above 180
		// "rechtsbasis"; hitbasis damages it.
		if ( ! isserverposition() )
		{	
			enemybase = GameObject.Find( "linksbasis" );
		}
		else
		{
			enemybase = GameObject.Find( "rechtsbasis" );
		}

		// This test matches the payout test in die: bars are removed from units of the side
		// opposite this machine's network role, and from non-server-side units in level 2.
		if ( ( isserverposition() && Network.isClient ) || ( ! isserverposition() && Network.isServer) || ( ! isserverposition() && Application.loadedLevel == 2 ) )
		{
			UnityEngine.Object.Destroy( healthbar );
			UnityEngine.Object.Destroy( maxhealthbar );
		}
		else if ( Application.loadedLevel == 1 )
		{
			if ( isserverposition() )
			{
				if ( GameObject.Find( "Main Camera" ).transform.position.z > 0 )
				{
					UnityEngine.Object.Destroy( healthbar );
					UnityEngine.Object.Destroy( maxhealthbar );
				}
			}
			
			if ( ! isserverposition() )
			{
				if ( GameObject.Find( "Main Camera" ).transform.position.z < 0 )
				{
					UnityEngine.Object.Destroy( healthbar );
					UnityEngine.Object.Destroy( maxhealthbar );
				}
			}
		}
		
		// With the camera on the positive z side, the bar's z is mirrored, e.g. z = 2 becomes -2.
		if ( ! isserverposition() )
		{
			if ( GameObject.Find( "Main Camera" ).transform.position.z > 0 )
			{
				Vector3 pos = healthbar.transform.position;
				pos.z = healthbar.transform.position.z * -1;
				healthbar.transform.position = pos;
			}
		}
	}
	
	public virtual void Update()
	{
		// The closest "Player"-tagged object only counts when the rounded x values match;
		// Math.Round rounds halves to even, so 2.5 and 1.6 both round to 2.
		if ( GameObject.Find( "Rat(Clone)" ) != null )
		{
			if ( Math.Round( GetClosestObject( "Player" ).transform.position.x ) == Math.Round( transform.position.x ) )
			{
				if ( aktuelleratte != GetClosestObject( "Player" ) )
				{
					aktuelleratte = GetClosestObject( "Player" );
					ratimmun = false;
				}
				
				// Only an object facing the opposite way deals the hit, and ratimmun limits it to
				// once per object until a different closest object lines up.
				if ( transform.eulerAngles.y < 180 && GetClosestObject( "Player" ).transform.eulerAngles.y > 180 )
				{
					if ( ratimmun == false )
					{
						ratimmun = true;
						ratdamage();
					}
				}
				else if ( transform.eulerAngles.y > 180 && GetClosestObject( "Player" ).transform.eulerAngles.y < 180 )
				{
					if ( ratimmun == false )
					{
						ratimmun = true;
						ratdamage();
					}
				}
			}
		}

		if ( hp <= 0 )
		{
			status = "die";
		}
			

		// Each coroutine state starts its coroutine once; the state string stays set, so later
		// frames only skip until the guard flag is reset.
		if ( status == "walk" )
		{
			walk();
		}
		else if ( status == "idle" )
		{
			idle();
			if ( checking == false )
			{
				checking = true;
				StartCoroutine(check());
			}
		}
		else if ( status == "fight" )
		{
			if ( immun == 0 )
			{
				immun = 1;
				StartCoroutine(fight());
			}
		}
		else if ( status == "die" )
		{
			if ( dead == false )
			{
				dead = true;
				StartCoroutine(die());
			}
		}
		else if ( status == "basehit" )
		{
			if ( immun == 0 )
			{
				immun = 1;
				StartCoroutine(hitbasis());
			}
		}
		
		// Once the unit in front has dead set, which happens as its die coroutine starts, this
		// unit drops to idle and check decides when to walk again.
		if ( vor != null )
		{
			if ( hp > 0 )
			{
				if ( vor.name == "Ram(Clone)" )
				{
					if ( vor.gameObject.GetComponent<ram>().dead )
					{
						status = "idle";
					}
				}
				else if ( vor.name == "Frankie(Clone)" )
				{
					if ( vor.gameObject.GetComponent<frankie>().dead )
					{
						status = "idle";
					}
				}
				else if ( vor.name == "Momo(Clone)" )
				{
					if ( vor.gameObject.GetComponent<momo>().dead )
					{
						status = "idle";
					}
				}
				else if ( vor.name == "Sheep(Clone)" )
				{
					if ( vor.gameObject.GetComponent<sheep>().dead )
					{
						status = "idle";
					}
				}
			}
		}
		
		// Units with yaw above 180 walk toward +x and strike at x >= 9; units below 180 walk
		// toward -x and strike at x <= -9. A running fight or death is not overridden.
		if ( transform.position.x >= 9 )
		{
			if ( transform.eulerAngles.y > 180 )
			{
				if ( status != "fight" && status != "die" )
				{
					status = "basehit";
				}
			}
		}
		else if ( transform.position.x <= -9 )
		{
			if ( transform.eulerAngles.y < 180 )
			{
				if ( status != "fight" && status != "die" )
				{
					status = "basehit";
				}
			}
		}
	}
		
	public virtual void OnCollisionEnter( Collision collision )
	{
		// Objects tagged "stone" are ignored entirely, including the yaw snap and the kinematic
		// switch.
		if ( collision.gameObject.tag != "stone" )
		{
			// "Ahead" depends on walking direction: for yaw above 180 it is larger x, for yaw
			// below 180 smaller x; a collider from the other direction goes to hinter.
			if ( vor == null )
			{
				if ( transform.eulerAngles.y > 180 )
				{
					if ( transform.position.x < collision.transform.position.x )
					{
						vor = collision.gameObject;
					}
					else
					{
						hinter = collision.gameObject;
					}
				}
				else
				{
					if ( transform.eulerAngles.y < 180 )
					{
						if ( transform.position.x > collision.transform.position.x )
						{
							vor = collision.gameObject;
						}
						else
						{
							hinter = collision.gameObject;
						}
					}
				}
			}
			
			// Same facing means the same side, so a unit ahead puts this one in idle to queue;
			// opposite facing means an enemy, and the fight starts only if vor still has hp.
			if ( ( collision.transform.eulerAngles.y < 180 && transform.eulerAngles.y < 180 ) || ( collision.transform.eulerAngles.y > 180 && transform.eulerAngles.y > 180 ) )
			{
				if ( status != "fight" && status != "basehit" )
				{
					if ( transform.eulerAngles.y > 180 )
					{
						if ( transform.position.x < collision.transform.position.x )
						{
							status = "idle";
						}
					}
					else
					{
						if ( transform.eulerAngles.y < 180 )
						{
							if ( transform.position.x > collision.transform.position.x )
							{
								status = "idle";
							}
						}
					}
				}
			}
			else
			{
				if ( vor != null )
				{
					if ( vor.name == "Ram(Clone)" )
					{
						if ( vor.GetComponent<ram>().hp > 0 )
						{
							status = "fight";
						}
					}
					else if ( vor.name == "Sheep(Clone)" )
					{
						if ( vor.GetComponent<sheep>().hp > 0 )
						{
							status = "fight";
						}
					}
					else if ( vor.name == "Momo(Clone)" )
					{
						if ( vor.GetComponent<momo>().hp > 0 )
						{
							status = "fight";
						}
					}
					else if ( vor.name == "Frankie(Clone)" )
					{
						if ( vor.GetComponent<frankie>().hp > 0 )
						{
							status = "fight";
						}
					}
				}
			}

			// Collisions can tip the rotation, so yaw is snapped back to exactly 90 or 270 to keep
			// the side tests stable.
			if ( transform.eulerAngles.y < 180 )
			{
				Vector3 pos = transform.eulerAngles;
				pos.y = 90;
				transform.eulerAngles = pos;
			}
			
			if ( transform.eulerAngles.y > 180 )
			{
				Vector3 pos = transform.eulerAngles;
				pos.y = 270;
				transform.eulerAngles = pos;
			}

			// Kinematic stops collision impulses from moving the unit; walk sets it back to false.
			GetComponent<Rigidbody>().isKinematic = true;
		}
	}
		
	public virtual void walk()
	{
		GetComponent<Animation>().Play("Frankie_Walk");
		
		if ( transform.eulerAngles.y < 180 )
		{
			GetComponent<Rigidbody>().isKinematic = false;
			// Both facings move by forward times -2, so at yaw 90 the unit goes toward -x and at
			// yaw 270 toward +x, at 2 units per second.
			transform.Translate( Vector3.forward * Time.deltaTime * -2 );
		}
		
		if ( transform.eulerAngles.y > 180 )
		{
			GetComponent<Rigidbody>().isKinematic = false;
			transform.Translate( Vector3.forward * Time.deltaTime * -2 );
		}
	}


	public virtual void idle() { GetComponent<Animation>().Play("Frankie_Idle1"); }

	/// <summary>
	/// One strike: wind-up, damage to vor, sound and effect, a recovery wait of the same length,
	/// then a switch to idle if the target died. Tail whip and kick alternate by hitcounter.
	/// </summary>
	public virtual IEnumerator fight()
	{
		if ( hitcounter % 2 == 0 )
		{
			GetComponent<Animation>().Play("Frankie_TailWhip", PlayMode.StopAll);
		}
		else
		{
			GetComponent<Animation>().Play("Frankie_Kick", PlayMode.StopAll);
		}
		
		if ( hitcounter % 2 == 0 )
		{
			yield return new WaitForSeconds(0.38f);
		}
		else
		{
			yield return new WaitForSeconds(0.46f);
		}
		
		// Rechecked after the wind-up, since the target may have been removed or this unit may
		// have died meanwhile.
		if ( vor != null && hp > 0 )
		{
			if ( vor.name == "Ram(Clone)" )
			{
				if ( hitcounter % 2 == 0 )
				{
					vor.GetComponent<ram>().damage( punchdamage );
				}
				else
				{
					// The float product is passed on as double; e.g. 20 * 1.21 = 24.2, and a
					// target at 50 hp ends at (int)25.8 = 25.
					vor.GetComponent<ram>().damage( punchdamage * 1.21f );
				}
			}
			else if ( vor.name == "Frankie(Clone)" )
			{
				if ( hitcounter % 2 == 0 )
				{
					vor.GetComponent<frankie>().damage( punchdamage );
				}
				else
				{
					vor.GetComponent<frankie>().damage( punchdamage * 1.21f );
				}
			}
			else if ( vor.name == "Momo(Clone)" )
			{
				if ( hitcounter % 2 == 0 )
				{
					vor.GetComponent<momo>().damage( punchdamage );
				}
				else
				{
					vor.GetComponent<momo>().damage( punchdamage * 1.21f );
				}
			}
			else if ( vor.name == "Sheep(Clone)" )
			{
				if ( hitcounter % 2 == 0 )
				{
					vor.GetComponent<sheep>().damage( punchdamage );
				}
				else
				{
					vor.GetComponent<sheep>().damage( punchdamage * 1.21f );
				}
			}
			
			// Range(1,5) yields 1 to 4, one value per punch clip.
			int q = UnityEngine.Random.Range(1,5);
			
			if ( q == 1 )
			{
				GetComponent<AudioSource>().PlayOneShot( punch1 );
			}
			else if ( q == 2 )
			{
				GetComponent<AudioSource>().PlayOneShot( punch2 );
			}
			else if ( q == 3 )
			{
				GetComponent<AudioSource>().PlayOneShot( punch3 );
			}
			else if ( q == 4 )
			{
				GetComponent<AudioSource>().PlayOneShot( punch4 );
			}
		}
		
		if ( hp > 0 )
		{
			// The camera's z side sets the effect's depth and whether it is turned 180 degrees to
			// face that camera.
			if ( GameObject.Find( "Main Camera" ).transform.position.z >= 0 )
			{
				if ( transform.eulerAngles.y > 180 )
				{
					UnityEngine.Object.Instantiate( bam, new Vector3( transform.position.x + 0.7f, transform.position.y + 0.4f,  0.91f ), Quaternion.Euler( -30, 0, 0 ) );
				}
				else
				{
					UnityEngine.Object.Instantiate( bam, new Vector3( transform.position.x - 0.7f, transform.position.y + 0.4f,  0.91f ), Quaternion.Euler( -30, 0, 0 ) );
				}
			}
			else
			{
				if ( transform.eulerAngles.y > 180 )
				{
					UnityEngine.Object.Instantiate( bam, new Vector3( transform.position.x + 0.7f, transform.position.y + 0.4f, -2.09f ), Quaternion.Euler( -30, 180, 0 ) );
				}
				else
				{
					UnityEngine.Object.Instantiate( bam, new Vector3( transform.position.x - 0.7f, transform.position.y + 0.4f, -2.09f ), Quaternion.Euler( -30, 180, 0 ) );
				}
			}
			
			if ( hitcounter % 2 == 0 )
			{
				yield return new WaitForSeconds(0.38f);
			}
			else
			{
				yield return new WaitForSeconds(0.46f);
			}
			
			// Rechecked after recovery so a killed target sends this unit to idle instead of
			// another swing.
			if ( vor != null && hp > 0 )
			{
				if ( vor.name == "Ram(Clone)" )
				{
					if ( vor.gameObject.GetComponent<ram>().dead )
					{
						status = "idle";
					}
				}
				else if ( vor.name == "Frankie(Clone)" )
				{
					if ( vor.gameObject.GetComponent<frankie>().dead )
					{
						status = "idle";
					}
				}
				else if ( vor.name == "Momo(Clone)" )
				{
					if ( vor.gameObject.GetComponent<momo>().dead )
					{
						status = "idle";
					}
				}
				else if ( vor.name == "Sheep(Clone)" )
				{
					if ( vor.gameObject.GetComponent<sheep>().dead )
					{
						status = "idle";
					}
				}
			}
		}
		
		immun = 0;
		// Incrementing after each strike makes the next one use the other attack.
		hitcounter++;
	}
	
	public virtual void ratdamage()
	{
		// Integer half of maxhp: maxhp 70 takes two hits to reach 0, while maxhp 71 loses 35 per
		// hit and is left at 1.
		damage( maxhp / 2 );
		
		int a = UnityEngine.Random.Range(1,5);
			
		if ( a == 1 )
		{
			GetComponent<AudioSource>().PlayOneShot( punch1 );
		}
		else if ( a == 2 )
		{
			GetComponent<AudioSource>().PlayOneShot( punch2 );
		}
		else if ( a == 3 )
		{
			GetComponent<AudioSource>().PlayOneShot( punch3 );
		}
		else if ( a == 4 )
		{
			GetComponent<AudioSource>().PlayOneShot( punch4 );
		}
		
		if ( GameObject.Find ("Main Camera").transform.position.z >= 0 )
		{
			if ( transform.eulerAngles.y > 180 )
			{
				UnityEngine.Object.Instantiate( bam, new Vector3( transform.position.x + 0.2f, transform.position.y + 0.35f,  -1.00f ), Quaternion.Euler( -30, 0, 0 ) );
			}
			else
			{
				UnityEngine.Object.Instantiate( bam, new Vector3( transform.position.x - 0.2f, transform.position.y + 0.35f,  -1.00f ), Quaternion.Euler( -30, 0, 0 ) );
			}
		}
		else
		{
			if ( transform.eulerAngles.y > 180 )
			{
				UnityEngine.Object.Instantiate( bam, new Vector3( transform.position.x + 0.2f, transform.position.y + 0.35f, -4.00f ), Quaternion.Euler( -30, 180, 0 ) );
			}
			else
			{
				UnityEngine.Object.Instantiate( bam, new Vector3( transform.position.x - 0.2f, transform.position.y + 0.35f, -4.00f ), Quaternion.Euler( -30, 180, 0 ) );
			}
		}
	}


	/// <summary>
	/// Returns null when no object has the tag. Because of &lt;=, a tie goes to the later object in
	/// the array, and the first object is compared with itself.
	/// </summary>
	public virtual GameObject GetClosestObject( string tag )
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag( tag );
		GameObject closestEnemy = null;
		foreach ( var enemy in enemies )
		{
			if ( ! closestEnemy )
			{
				closestEnemy = enemy;
			}
			if ( Vector3.Distance( transform.position, enemy.transform.position) <= Vector3.Distance( transform.position, closestEnemy.transform.position ) )
			{
				closestEnemy = enemy;
			}
		}
		return closestEnemy;
	}

	
	public virtual void damage( double wieviel )
	{
		// Full bar width scaled from a 678 px reference height: 678 px gives 71 and 1080 px gives
		// 71 * 1080 / 678 = 113.09, rounded to 113.
		int weite = Mathf.RoundToInt(71 * Screen.height / 678f);
		
		// The cast truncates toward zero, so 10 - 10.5 gives 0, which still counts as dead in
		// Update.
		hp = (int)( hp - wieviel );
		
		if ( healthbar != null )
		{
			// Each hit narrows the bar by its share of maxhp, e.g. 35 of 70 with weite 71 gives
			// 35.5, rounded to 36 px; the width is never set below -weite.
			if ( healthbar.GetComponent<GUITexture>().pixelInset.width - Mathf.RoundToInt( (float)( wieviel / maxhp * weite ) ) < -weite )
			{
				Rect pos = healthbar.GetComponent<GUITexture>().pixelInset;
				pos.width = -weite;
				healthbar.GetComponent<GUITexture>().pixelInset = pos;
			}
			else
			{
				Rect pos = healthbar.GetComponent<GUITexture>().pixelInset;
				pos.width = healthbar.GetComponent<GUITexture>().pixelInset.width - Mathf.RoundToInt( (float)( wieviel / maxhp * weite ) );
				healthbar.GetComponent<GUITexture>().pixelInset = pos;
			}
		}
	}
	
	
	/// <summary>
	/// Plays the death once, pays out according to which side this machine sees, then destroys the
	/// unit.
	/// </summary>
	public virtual IEnumerator die()
	{
		GetComponent<Animation>()[ "Frankie_Death1" ].speed = 1.5f;
		
		if ( GetComponent<Rigidbody>().isKinematic == false )
		{
			transform.Translate( new Vector3( 0, 0, 0 ) );
		}
		
		GetComponent<AudioSource>().pitch = 1;
		GetComponent<AudioSource>().PlayOneShot( diee );
		UnityEngine.Object.Destroy( healthbar );
		UnityEngine.Object.Destroy( maxhealthbar );
		GetComponent<Animation>().Play("Frankie_Death1", PlayMode.StopAll);
		// The clip plays at 1.5x, so its real length is divided by 1.5, less 0.05 s; a 1.5 s clip
		// gives a 0.95 s wait.
		yield return new WaitForSeconds( GetComponent<Animation>()[ "Frankie_Death1" ].length / 1.5f - 0.05f );
		
		// Same side test as Start: a unit of the other side dying here gives this machine the coin
		// effect and sound and lowers "figanz" by one.
		if ( ( isserverposition() && Network.isClient ) || ( ! isserverposition() && Network.isServer ) || ( ! isserverposition() && Application.loadedLevel == 2 ) )
		{
			UnityEngine.Object.Instantiate( givemoney, new Vector3( 0.34f * Screen.width, 0.61f * Screen.height,  0 ), Quaternion.Euler( 0, 0, 0 ) );
			GetComponent<AudioSource>().PlayOneShot( geldsound );
			PlayerPrefs.SetInt( "figanz" , PlayerPrefs.GetInt( "figanz" ) - 1 );
		}
		else if ( Application.loadedLevel == 1 )
		{
			if ( GameObject.Find( "Main Camera" ).transform.position.z < 0 && ! isserverposition() )
			{
				UnityEngine.Object.Instantiate( givemoney, new Vector3( 0.34f * Screen.width, 0.61f * Screen.height,  0 ), Quaternion.Euler( 0, 0, 0 ) );
				GetComponent<AudioSource>().PlayOneShot( geldsound );
				PlayerPrefs.SetInt( "figanz" , PlayerPrefs.GetInt( "figanz" ) - 1 );
			}
			else if ( GameObject.Find( "Main Camera" ).transform.position.z > 0 && isserverposition() )
			{
				UnityEngine.Object.Instantiate( givemoney, new Vector3( 0.34f * Screen.width, 0.61f * Screen.height,  0 ), Quaternion.Euler( 0, 0, 0 ) );
				GetComponent<AudioSource>().PlayOneShot( geldsound );
				PlayerPrefs.SetInt( "figanz" , PlayerPrefs.GetInt( "figanz" ) - 1 );
			}
		}
		else
		{
			PlayerPrefs.SetInt( "cpumoney" , PlayerPrefs.GetInt( "cpumoney" ) + 11 );
			PlayerPrefs.SetInt( "enemymoney" , PlayerPrefs.GetInt( "enemymoney" ) + 11 );
		}
		
		realdead = true;
		
		UnityEngine.Object.Destroy( gameObject );
	}


	/// <summary>
	/// One base strike: a 0.38 s wind-up, the effect, 1 damage to enemybase and a sound, then 0.38
	/// s more before immun frees the next strike, about 0.76 s per hit.
	/// </summary>
	public virtual IEnumerator hitbasis()
	{
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<Animation>().Play("Frankie_TailWhip", PlayMode.StopAll);
		yield return new WaitForSeconds(0.38f);
		
		if ( GameObject.Find( "Main Camera" ).transform.position.z >= 0 )
		{
			if ( transform.eulerAngles.y > 180 )
			{
				UnityEngine.Object.Instantiate( bam, new Vector3( transform.position.x + 0.7f, transform.position.y + 0.4f,  0.91f ), Quaternion.Euler( -30, 0, 0 ) );
			}
			else
			{
				UnityEngine.Object.Instantiate( bam, new Vector3( transform.position.x - 0.7f, transform.position.y + 0.4f,  0.91f ), Quaternion.Euler( -30, 0, 0 ) );
			}
		}
		else
		{
			if ( transform.eulerAngles.y > 180 )
			{
				UnityEngine.Object.Instantiate( bam, new Vector3( transform.position.x + 0.7f, transform.position.y + 0.4f, -2.09f ), Quaternion.Euler( -30, 180, 0 ) );
			}
			else
			{
				UnityEngine.Object.Instantiate( bam, new Vector3( transform.position.x - 0.7f, transform.position.y + 0.4f, -2.09f ), Quaternion.Euler( -30, 180, 0 ) );
			}
		}
		
		enemybase.GetComponent<basis>().damage( 1 );
		
		int a = UnityEngine.Random.Range(1,5);
		
		if ( a == 1 )
		{
			GetComponent<AudioSource>().PlayOneShot( punch1 );
		}
		else if ( a == 2 )
		{
			GetComponent<AudioSource>().PlayOneShot( punch2 );
		}
		else if ( a == 3 )
		{
			GetComponent<AudioSource>().PlayOneShot( punch3 );
		}
		else if ( a == 4 )
		{
			GetComponent<AudioSource>().PlayOneShot( punch4 );
		}
		
		yield return new WaitForSeconds(0.38f);
		
		immun = 0;
	}
	
	/// <summary>
	/// Decides when an idle unit walks again. If vor is neither destroyed nor walking, checking
	/// resets at once and Update starts a new check on the next frame, so it polls every frame.
	/// </summary>
	public virtual IEnumerator check()
	{
		if ( vor != null )
		{
			if ( vor.name == "Ram(Clone)" )
			{
				if ( vor.GetComponent<ram>().realdead )
				{
					vor = null;
					status = "walk";
				}
				else if ( vor.GetComponent<ram>().status == "walk" )
				{
					// A 0.2 s pause after the unit ahead starts walking leaves a gap before
					// following.
					yield return new WaitForSeconds(0.2f);
					status = "walk";
				}
			}
			else if ( vor.name == "Frankie(Clone)" )
			{
				if ( vor.GetComponent<frankie>().realdead )
				{
					vor = null;
					status = "walk";
				}
				else if ( vor.GetComponent<frankie>().status == "walk" )
				{
					yield return new WaitForSeconds(0.2f);
					status = "walk";
				}
			}
			else if ( vor.name == "Momo(Clone)" )
			{
				if ( vor.GetComponent<momo>().realdead )
				{
					vor = null;
					status = "walk";
				}
				else if ( vor.GetComponent<momo>().status == "walk" )
				{
					yield return new WaitForSeconds(0.2f);
					status = "walk";
				}
			}
			else if ( vor.name == "Sheep(Clone)" )
			{
				if ( vor.GetComponent<sheep>().realdead )
				{
					vor = null;
					status = "walk";
				}
				else if ( vor.GetComponent<sheep>().status == "walk" )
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
		
		checking = false;
	}

	
	/// <summary>
	/// Exactly 180 counts as the non-server side, matching the strict &gt; 180 tests used
	/// elsewhere.
	/// </summary>
	public virtual bool isserverposition() { return ( transform.eulerAngles.y <= 180 ? false : true); }
}
