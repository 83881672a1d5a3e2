/*
 * Drives one sheep unit that walks along a lane on the x axis, fights opposing units and hits the
 * enemy base. Start sets its damage and health, either from a "stats" object in the offline scene
 * or from PlayerPrefs. It also picks the enemy base and removes the health bar based on facing,
 * network role and camera side. Update runs a state machine on the status string and starts one
 * coroutine at a time for fighting, dying, base hits and re-checks, guarded by the immun, dead and
 * checking flags. OnCollisionEnter fills vor and hinter and switches to idle or fight. Dying pays
 * money through PlayerPrefs before the object is destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class sheep : MonoBehaviour {
	/// <summary>
	/// Read every frame by Update; the values used are walk, idle, fight, die and basehit. Other
	/// units' check coroutines read this field on a sheep they have as vor.
	/// </summary>
	public string status;
	public int hp;
	public int maxhp;
	public GameObject healthbar;
	public GameObject maxhealthbar;
	public int punchdamage;
	/// <summary>
	/// Set in OnCollisionEnter, and only while it is null. It takes the collided object whose x is
	/// greater than this sheep's when yaw is over 180, or smaller when yaw is under 180. Its type
	/// is found by matching its name against four clone names.
	/// </summary>
	public GameObject vor;
	public GameObject hinter;
	/// <summary>
	/// 0 while no fight or hitbasis coroutine runs. It is set to 1 before either starts and reset
	/// to 0 at its end, so Update runs at most one of them at a time.
	/// </summary>
	public int immun;
	/// <summary>
	/// Closest Player-tagged object last found at this sheep's rounded x. When it changes, ratimmun
	/// is cleared so the new one can call ratdamage once.
	/// </summary>
	public GameObject aktuelleratte;
	public bool ratimmun;
	/// <summary>
	/// dead is set as the die coroutine starts. realdead is set only after the death animation and
	/// payout, just before Destroy, and check waits for realdead before dropping vor.
	/// </summary>
	public bool dead;
	public bool realdead;
	/// <summary>
	/// True while a check coroutine is running, so idle frames do not stack new ones.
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
	/// <summary>
	/// Base whose basis.damage is called on each hitbasis cycle.
	/// </summary>
	public GameObject enemybase;
	public virtual void Start () {
	// The int overload excludes the upper bound, so this is 0 or 1 and each money clip has an even
	// chance.
	int geldsoundrandom=Random.Range(0,2);
	if(geldsoundrandom==0)
	{
	geldsound=geldsound1;
	}
	else
	{
	geldsound=geldsound2;
	}
		
		if(!Network.isServer&&!Network.isClient&&Application.loadedLevelName=="basegameoffline")
		{
		GameObject statsObject=GetClosestObject("stats");
		
		// The stats object carries levels in its rotation angles. With x = 5, punchdamage is 15 +
		// 10 = 25; with y = 4, hp is (int)(100 + 53.33) = 153.
		punchdamage=(int)(15+statsObject.transform.eulerAngles.x*2);
		hp=(int)(100+statsObject.transform.eulerAngles.y*200/15);
		
		// Removed once read, so GetClosestObject does not return it again for later spawns.
		Destroy(statsObject);
		}
		//rechts
		else if((Network.isServer&&transform.position.x<0)||(Network.isClient&&transform.position.x>0))
		{
		    // Integer math runs left to right: a health level of 4 gives 4*200 = 800, 800/15 = 53,
		    // so hp is 153.
		    punchdamage=15+PlayerPrefs.GetInt("sheepdamage")*2;
			hp=100+PlayerPrefs.GetInt("sheephealth")*200/15;
		}
		//links
		else
		{
		    punchdamage=15+PlayerPrefs.GetInt("enemysp")*2;
		   	hp=100+PlayerPrefs.GetInt("enemysh")*200/15;
		   	// Every sheep built in this branch costs the enemy 50 money.
		   	PlayerPrefs.SetInt("enemymoney", PlayerPrefs.GetInt("enemymoney") - 50);
		}
		
		// Baseline for the health bar scale in damage and for the third taken by ratdamage.
		maxhp=hp;
		
		checking=false;
		
		status="walk";
		
		immun=0;
		
		dead=false;
		realdead=false;
		
		ratimmun=false;
		
		// Yaw over 180 targets rechtsbasis; 180 or below targets linksbasis.
		if(!isserverposition())
		{
		enemybase=GameObject.Find("linksbasis");
		}
		else
		{
		enemybase=GameObject.Find("rechtsbasis");
		}
		
		
		// The bars are kept only for the side that the local machine, scene index and camera z
		// sign select. die uses the same test to decide who gets the money popup.
		if(isserverposition()&&Network.isClient||!isserverposition()&&Network.isServer||!isserverposition()&&Application.loadedLevel==2)
		{
		Destroy(healthbar);
		Destroy(maxhealthbar);
		}
		else if(Application.loadedLevel==1)
		{
		if(isserverposition()&&GameObject.Find("Main Camera").transform.position.z>0)
		{
		Destroy(healthbar);
		Destroy(maxhealthbar);
		}
		else if(!isserverposition()&&GameObject.Find("Main Camera").transform.position.z<0)
		{
		Destroy(healthbar);
		Destroy(maxhealthbar);
		}
		}
		
		// With the camera at positive z, this side's bar is mirrored in z, for example from -1.5
		// to 1.5.
		if(!isserverposition()&&GameObject.Find("Main Camera").transform.position.z>0)
		{
		float healthbarz=healthbar.transform.position.z*-1;
		
		Vector3 healthbarposition=healthbar.transform.position;
		healthbarposition.z=healthbarz;
		healthbar.transform.position=healthbarposition;
		}
	
	}
	
	public virtual void Update () {
	bool test=true;
		
		// Rat damage is only checked while a Rat(Clone) exists, and that rat is taken to be the
		// closest Player-tagged object.
		if(GameObject.Find("Rat(Clone)")!=null)
		{
		//abfrage ob ratte am schaf ist
		if(Mathf.Round(GetClosestObject("Player").transform.position.x)==Mathf.Round(transform.position.x))
		{
				//abfrage damit die ratte ein schaf immer nur einmal attackiert
				if(aktuelleratte!=GetClosestObject("Player"))
				{
				aktuelleratte=GetClosestObject("Player");
				ratimmun=false;
				}
				//abfrage auf welcher seite man steht
				if(transform.eulerAngles.y<180)
				{
					if(GetClosestObject("Player").transform.eulerAngles.y>180)
					{
					if (ratimmun==false)
					{
					ratimmun=true;
					ratdamage();
					}
					}
				}
				if(transform.eulerAngles.y>180)
				{
					if(GetClosestObject("Player").transform.eulerAngles.y<180)
					{
					if (ratimmun==false)
					{
					ratimmun=true;
					ratdamage();
					}
					}
				}
		
		}
		
		}
					
				// Checked before the dispatch so that death overrides any other state in the same
				// frame.
				if(hp<=0)
				{
				status="die";
				}
	
	if(status=="walk")
	{
	walk();
	}
	else if(status=="idle")
	{
	idle();
	
	if(!checking)
	{
	checking=true;
	StartCoroutine(check());
	}
	
	}
	else if(status=="fight")
	{
    if(immun==0)
    {
    immun=1;
	StartCoroutine(fight());
    }
	}
	else if(status=="die")
	{
    if(dead==false)
    {
    dead=true;
	StartCoroutine(die());
    }
	}
	else if(status=="basehit")
	{
    if(immun==0)
    {
    immun=1;
	StartCoroutine(hitbasis());
    }
	}
	
	
	
	// A dead vor of a known type turns this living sheep idle. Idle then starts check, which
	// resumes walking once vor is fully gone.
	if(vor!=null&&hp>0)
	{
	
	if(vor.name=="Ram(Clone)")
	{
	if(vor.gameObject.GetComponent<ram>().dead==test)
	{
	status="idle";
	}
	}
	else if(vor.name=="Frankie(Clone)")
	{
	if(vor.gameObject.GetComponent<frankie>().dead==test)
	{
	status="idle";
	}
	}
	else if(vor.name=="Momo(Clone)")
	{
	if(vor.gameObject.GetComponent<momo>().dead==test)
	{
	status="idle";
	}
	}
	else if(vor.name=="Sheep(Clone)")
	{
	if(vor.gameObject.GetComponent<sheep>().dead==test)
	{
	status="idle";
	}
	}
	
	}
	//ab hier zur basis laufen
	
	if(transform.position.x>=9)
	{
	if(transform.eulerAngles.y>180)
	{
	if(status!="fight"&&status!="die")
	{
	status="basehit";
	}
	}
	}
	if(transform.position.x<=-9)
	{
	if(transform.eulerAngles.y<180)
	{
	if(status!="fight"&&status!="die")
	{
	status="basehit";
	}
	}
	}
	
	
	}
	
	public virtual void OnCollisionEnter (Collision collision) {
	
	// Stone collisions are ignored completely, including the yaw snap and the kinematic switch
	// below.
	if(collision.gameObject.tag != "stone")
	{
			// hinter may be replaced on each later contact, while vor keeps its first value until
			// check clears it.
			if(vor==null)
			{
			if(transform.eulerAngles.y>180)
			{
			if(transform.position.x<collision.transform.position.x)
			{
			vor=collision.gameObject;
			}
			else
			{
			hinter=collision.gameObject;
			}
			}
			else if(transform.eulerAngles.y<180)
			{
			if(transform.position.x>collision.transform.position.x)
			{
			vor=collision.gameObject;
			}
			else
			{
			hinter=collision.gameObject;
			}
			}
			}
			
			
			//abfrage ob schafe gegenüberstehen
			if((collision.transform.eulerAngles.y<180&&transform.eulerAngles.y<180)||
			(collision.transform.eulerAngles.y>180&&transform.eulerAngles.y>180))
			{
			if(status!="fight"&&status!="basehit")
			{
			if(transform.eulerAngles.y>180)
			{
			if(transform.position.x<collision.transform.position.x)
			{
			status="idle";
			}
			}
			if(transform.eulerAngles.y<180)
			{
			if(transform.position.x>collision.transform.position.x)
			{
			status="idle";
			}
			}
			}
			}
			
			else 
			{
			
			// An opposing contact starts a fight only if vor holds a known type with hp above 0;
			// the collided object itself is not tested.
			if(vor!=null)
			{
			
			
			if(vor.name=="Ram(Clone)")
			{
			if(vor.GetComponent<ram>().hp>0)
			{
			status="fight";
			}
			}
			else if(vor.name=="Sheep(Clone)")
			{
			if(vor.GetComponent<sheep>().hp>0)
			{
			status="fight";
			}
			}
			else if(vor.name=="Momo(Clone)")
			{
			if(vor.GetComponent<momo>().hp>0)
			{
			status="fight";
			}
			}
			else if(vor.name=="Frankie(Clone)")
			{
			if(vor.GetComponent<frankie>().hp>0)
			{
			status="fight";
			}
			}
			
			}
			
			}
			
		// Yaw is snapped to exactly 90 or 270, keeping every side test against 180 stable. Going
		// kinematic stops physics from moving the body until walk clears the flag again.
		if(transform.eulerAngles.y<180)
		{
		Vector3 angles=transform.eulerAngles;
		angles.y=90;
		transform.eulerAngles=angles;
		}
		if(transform.eulerAngles.y>180)
		{
		Vector3 angles=transform.eulerAngles;
		angles.y=270;
		transform.eulerAngles=angles;
		}
		GetComponent<Rigidbody>().isKinematic=true;
		}
		
	}
	
	/// <summary>
	/// Translates at 2 units per second along local backward (forward times -2) and scales by frame
	/// time. isKinematic is cleared so physics drives the body again.
	/// </summary>
	public virtual void walk () {
	
	GetComponent<Animation>().Play("sheepcute_walk");
	//links
	if(transform.eulerAngles.y<180)
	{
	GetComponent<Rigidbody>().isKinematic=false;
	transform.Translate(Vector3.forward*Time.deltaTime*-2);
	
	}//rechts
	if(transform.eulerAngles.y>180)
	{
	GetComponent<Rigidbody>().isKinematic=false;
	transform.Translate(Vector3.forward*Time.deltaTime*-2);
			
	} 
	}
	public virtual void idle () {
	GetComponent<Animation>().Play("sheepcute_graze");
	}
	/// <summary>
	/// One punch cycle: kick animation, a 0.58 s wait, damage to vor and a random punch sound, a
	/// bam effect, another 0.58 s wait, then idle if vor died. Resetting immun lets Update start
	/// the next cycle.
	/// </summary>
	public virtual IEnumerator fight () {
	bool zufall=true;
				
	GetComponent<Animation>().Play("sheepcute_getkicked", PlayMode.StopAll);
	yield return new WaitForSeconds(0.58f)	;
	
	if(vor!=null)
	{
	if(hp>0)
	{
	if(vor.name=="Ram(Clone)")
	{
	vor.GetComponent<ram>().damage(punchdamage);
	}
	else if(vor.name=="Frankie(Clone)")
	{
	 vor.GetComponent<frankie>().damage(punchdamage);
	}
	else if(vor.name=="Momo(Clone)")
	{
	vor.GetComponent<momo>().damage(punchdamage);
	}
	else if(vor.name=="Sheep(Clone)")
	{
	vor.GetComponent<sheep>().damage(punchdamage);
	}
	
	// The int range excludes 5, so this yields 1 to 4, one value for each punch clip.
	int randomschlag=Random.Range(1,5);
	
	if(randomschlag==1)
			{
			GetComponent<AudioSource>().PlayOneShot(punch1);
			}
			else if(randomschlag==2)
			{
			GetComponent<AudioSource>().PlayOneShot(punch2);
			}
			else if(randomschlag==3)
			{
			GetComponent<AudioSource>().PlayOneShot(punch3);
			}
			else if(randomschlag==4)
			{
			GetComponent<AudioSource>().PlayOneShot(punch4);
			}
	}
	}
	
	if(hp>0)
	{
	// The camera's z sign picks the bam depth and rotation. The 0.7 x offset shifts toward the
	// side indicated by yaw.
	if(GameObject.Find("Main Camera").transform.position.z<0)
	{
	//rechts
	if(transform.eulerAngles.y>180)
	{
	Instantiate(bam, new Vector3(transform.position.x+0.7f,
	transform.position.y+0.3f,
	-2.09f),Quaternion.Euler(-30,180,0));
	}
	else//links
	{
	Instantiate(bam, new Vector3(transform.position.x-0.7f,
	transform.position.y+0.3f,
	-2.09f),Quaternion.Euler(-30,180,0));
	}
	}
	else
	{
	//rechts
	if(transform.eulerAngles.y>180)
	{
	Instantiate(bam, new Vector3(transform.position.x+0.7f,
	transform.position.y+0.3f,
	0.91f),Quaternion.Euler(-30,0,0));
	}
	else//links
	{
	Instantiate(bam, new Vector3(transform.position.x-0.7f,
	transform.position.y+0.3f,
	0.91f),Quaternion.Euler(-30,0,0));
	}
	}
	
	yield return new WaitForSeconds(0.58f);	
	
	if(vor!=null)
	{
	if(hp>0)
	{
	if(vor.name=="Ram(Clone)")
	{
	if(vor.gameObject.GetComponent<ram>().dead==zufall)
	{
	status="idle";
	}
	}
	else if(vor.name=="Frankie(Clone)")
	{
	if(vor.gameObject.GetComponent<frankie>().dead==zufall)
	{
	status="idle";
	}
	}
	else if(vor.name=="Momo(Clone)")
	{
	if(vor.gameObject.GetComponent<momo>().dead==zufall)
	{
	status="idle";
	}
	}
	else if(vor.name=="Sheep(Clone)")
	{
	if(vor.gameObject.GetComponent<sheep>().dead==zufall)
	{
	status="idle";
	}
	}
		}
		}
		}
	
	
	immun=0;
	}
	
	public virtual void ratdamage () {	
	// Integer division: with maxhp 153 each rat hit takes 51, so three hits reach 0. With maxhp
	// 100 each takes 33, and three hits leave 1.
	damage(maxhp/3);
	
	int randomschlag=Random.Range(1,5);
	
	if(randomschlag==1)
			{
			GetComponent<AudioSource>().PlayOneShot(punch1);
			}
			else if(randomschlag==2)
			{
			GetComponent<AudioSource>().PlayOneShot(punch2);
			}
			else if(randomschlag==3)
			{
			GetComponent<AudioSource>().PlayOneShot(punch3);
			}
			else if(randomschlag==4)
			{
			GetComponent<AudioSource>().PlayOneShot(punch4);
			}
	if(GameObject.Find("Main Camera").transform.position.z<0)
	{
	if(transform.eulerAngles.y>180)
	{
	Instantiate(bam, new Vector3(transform.position.x+0.2f,
	transform.position.y+0.35f,
	-4),Quaternion.Euler(-30,180,0));
	}
	else
	{
	Instantiate(bam, new Vector3(transform.position.x-0.2f,
	transform.position.y+0.35f,
	-4),Quaternion.Euler(-30,180,0));
	}
	
	}
	else if(transform.eulerAngles.y>180)
	{
	Instantiate(bam, new Vector3(transform.position.x+0.2f,
	transform.position.y+0.35f,
	-1),Quaternion.Euler(-30,0,0));
	}
	else
	{
	Instantiate(bam, new Vector3(transform.position.x-0.2f,
	transform.position.y+0.35f,
	-1),Quaternion.Euler(-30,0,0));
	}
	}
	
	/// <summary>
	/// Returns null when nothing carries the tag. The &lt;= comparison lets a later object at equal
	/// distance replace an earlier one.
	/// </summary>
	public virtual GameObject GetClosestObject(string tag) {
	GameObject[] gos =  GameObject.FindGameObjectsWithTag(tag);
	GameObject closest=null;
	
	foreach(GameObject go in gos) {

	if(!closest) {
	closest=go;
	}

	if(Vector3.Distance(transform.position,go.transform.position) <= Vector3.Distance(transform.position, closest.transform.position)) {
	closest=go;
	}
	}

	return closest;
	}
	
	public virtual void damage (double wieviel) {
	
	// Bar length in pixels scaled from 73 at a 678-pixel screen height. At 1080 it is 73*1080/678
	// = 116.28, rounded to 116.
	int maxhealth=Mathf.RoundToInt(73*Screen.height/678f);
	
	// The double amount is truncated when stored, so 25.9 damage removes 25 hp.
	hp=(int)(hp-wieviel);
	
	if (healthbar!=null)
	{
	// The width shrinks by the damage share of maxhp in pixels; for example, 25 of 150 hp at 116
	// pixels is 19.33, rounded to 19. It is clamped so it never drops below -maxhealth.
	if(healthbar.GetComponent<GUITexture>().pixelInset.width
	-
	Mathf.RoundToInt((float)(wieviel/maxhp*maxhealth))
	<-maxhealth)
	{
	Rect damageamount=healthbar.GetComponent<GUITexture>().pixelInset;
	damageamount.width=-maxhealth;
	healthbar.GetComponent<GUITexture>().pixelInset=damageamount;
	}
	else
	{
	Rect damageamount=healthbar.GetComponent<GUITexture>().pixelInset;
	damageamount.width=healthbar.GetComponent<GUITexture>().pixelInset.width
	-
	Mathf.RoundToInt((float)(wieviel/maxhp*maxhealth));
	healthbar.GetComponent<GUITexture>().pixelInset=damageamount;
	}
	}
	}
	
	public virtual IEnumerator die () {
	// Playback runs at 1.2 times speed, so the wait below divides the clip length by 1.2 to end
	// when the animation does.
	GetComponent<Animation>()["sheepcute_die"].speed = 1.2f;
	
	if(!GetComponent<Rigidbody>().isKinematic)
	transform.Translate(new Vector3(0, 0, 0));
	
	GetComponent<AudioSource>().PlayOneShot(diee);	
	
	// Bars are removed at once so a dying sheep shows none during its animation.
	Destroy(healthbar);
	Destroy(maxhealthbar);
	
	GetComponent<Animation>().Play("sheepcute_die", PlayMode.StopAll);

	//geld hinzufügen
	yield return new WaitForSeconds(GetComponent<Animation>()["sheepcute_die"].length/1.2f);
	// Same test as Start's bar removal. On that side, a money popup appears at 34% by 61% of the
	// screen, the money sound plays and figanz drops by one.
	if(isserverposition()&&Network.isClient||!isserverposition()&&Network.isServer||!isserverposition()&&Application.loadedLevel==2)
	{
	Instantiate(givemoney,
	new Vector3(0.34f * Screen.width,
		        0.61f * Screen.height, 0), Quaternion.Euler(0,0,0));
	GetComponent<AudioSource>().PlayOneShot(geldsound);
	PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz")-1);
	}
	else if(Application.loadedLevel==1)
	{
	if(GameObject.Find("Main Camera").transform.position.z<0&&!isserverposition())
	{
		Instantiate(givemoney,
	new Vector3(0.34f * Screen.width,
		        0.61f * Screen.height, 0), Quaternion.Euler(0,0,0));
		        GetComponent<AudioSource>().PlayOneShot(geldsound);
		        PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz")-1);
	}else if(GameObject.Find("Main Camera").transform.position.z>0&&isserverposition())
	{
	Instantiate(givemoney,
	new Vector3(0.34f * Screen.width,
		        0.61f * Screen.height, 0), Quaternion.Euler(0,0,0));
		        GetComponent<AudioSource>().PlayOneShot(geldsound);
		        PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz")-1);
	}
		
	}
	else
	{
	// Where neither test matches, the sheep's death instead adds 11 to both cpumoney and
	// enemymoney.
	PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney")+11);
	PlayerPrefs.SetInt("enemymoney", PlayerPrefs.GetInt("enemymoney")+11);
	}
	
	// Set just before Destroy; check in other units waits for this before letting go of their vor.
	realdead=true;
	
	Destroy(gameObject);
	
	}
	
	/// <summary>
	/// One base strike every 1.16 s: kick, wait 0.58 s, bam effect and a random punch sound, 1
	/// damage to enemybase, wait again, then reset immun.
	/// </summary>
	public virtual IEnumerator hitbasis () {
	
	
	
	GetComponent<Rigidbody>().isKinematic=true;
	GetComponent<Animation>().Play("sheepcute_getkicked", PlayMode.StopAll);
	yield return new WaitForSeconds(0.58f)	;
	
	//bam
	if(GameObject.Find("Main Camera").transform.position.z<0)
	{
	//rechts
	if(transform.eulerAngles.y>180)
	{
	Instantiate(bam, new Vector3(transform.position.x+0.7f,
	transform.position.y+0.3f,
	-2.09f),Quaternion.Euler(-30,180,0));
	}
	else//links
	{
	Instantiate(bam, new Vector3(transform.position.x-0.7f,
	transform.position.y+0.3f,
	-2.09f),Quaternion.Euler(-30,180,0));
	}
	}
	else
	{
	//rechts
	if(transform.eulerAngles.y>180)
	{
	Instantiate(bam, new Vector3(transform.position.x+0.7f,
	transform.position.y+0.3f,
	0.91f),Quaternion.Euler(-30,0,0));
	}
	else//links
	{
	Instantiate(bam, new Vector3(transform.position.x-0.7f,
	transform.position.y+0.3f,
	0.91f),Quaternion.Euler(-30,0,0));
	}
	}
	
	int randomschlag=Random.Range(1,5);
	
	if(randomschlag==1)
			{
			GetComponent<AudioSource>().PlayOneShot(punch1);
			}
			else if(randomschlag==2)
			{
			GetComponent<AudioSource>().PlayOneShot(punch2);
			}
			else if(randomschlag==3)
			{
			GetComponent<AudioSource>().PlayOneShot(punch3);
			}
			else if(randomschlag==4)
			{
			GetComponent<AudioSource>().PlayOneShot(punch4);
			}
	
	enemybase.GetComponent<basis>().damage(1);
	
	yield return new WaitForSeconds(0.58f)	;
	
	immun=0;
	}
	
	/// <summary>
	/// Runs while idle. A realdead vor is dropped and walking resumes; a walking vor resumes
	/// walking after 0.2 s. With no vor, walking resumes at once. Clearing checking lets Update
	/// start another check on a later idle frame.
	/// </summary>
	public virtual IEnumerator check () {
	bool test=true;
	
	if(vor!=null)
	{
	
	if(vor.name=="Ram(Clone)")
	{
	
	if(vor.GetComponent<ram>().realdead==test)
	{
	vor=null;
	status="walk";
	}
	else
	{
	if(vor.GetComponent<ram>().status=="walk")
	{
	yield return new WaitForSeconds(0.2f);
	status="walk";
	}
	}
	}
	else if(vor.name=="Frankie(Clone)")
	{
	
	if(vor.GetComponent<frankie>().realdead==test)
	{
	vor=null;
	status="walk";
	}
	else
	{
	if(vor.GetComponent<frankie>().status=="walk")
	{
	yield return new WaitForSeconds(0.2f);
	status="walk";
	}
	}
	}
	else if(vor.name=="Momo(Clone)")
	{
	
	if(vor.GetComponent<momo>().realdead==test)
	{
	vor=null;
	status="walk";
	}
	else
	{
	if(vor.GetComponent<momo>().status=="walk")
	{
	yield return new WaitForSeconds(0.2f);
	status="walk";
	}
	}
	}
	else if(vor.name=="Sheep(Clone)")
	{
	
	if(vor.GetComponent<sheep>().realdead==test)
	{
	vor=null;
	status="walk";
	
	}
	else
	{
	if(vor.GetComponent<sheep>().status=="walk")
	{
	yield return new WaitForSeconds(0.2f);
	status="walk";
	}
	}
	}
	
	}
	else
	{
	status="walk";
	}
	
	
	checking=false;
	}
	
	/// <summary>
	/// True only for yaw over 180, so exactly 180 counts as the other side.
	/// </summary>
	public virtual bool isserverposition () {

	int serverposition;
	if(transform.eulerAngles.y<=180)
	{serverposition=0;}
	else
	{serverposition=1;}
	return serverposition==1;
	}
}
