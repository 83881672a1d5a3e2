/*
 * Drives one battlefield unit through a state machine kept as a string in status: "walk", "idle",
 * "fight", "basehit" and "die". Start sets damage and hit points, either from a scene object's
 * rotation or from saved preferences, and picks the base to attack. Update then sets status each
 * frame and starts one coroutine for the current state. Each coroutine is guarded by a flag
 * (idleing, checking, immun, dead) that it clears when it ends, so Update can start it again.
 * OnCollisionEnter stores the unit ahead in vor, and the coroutines read and damage that unit
 * through its concrete component, chosen by object name. Facing, read as a y rotation above or
 * below 180, decides the side, the walking direction, where effects spawn, which health bar
 * survives and who gets the reward.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class momo : MonoBehaviour
{
  /// <summary>
  /// True while idle() may still throw; once cleared it is not set back to true anywhere in this
  /// class.
  /// </summary>
  public bool throww;

  /// <summary>
  /// Set together with clearing throww after the last allowed throw, so idle() skips throwing
  /// entirely from then on.
  /// </summary>
  public bool neverthrowagain;

  /// <summary>
  /// Current state name, compared by string in Update and read by other units through readunit and
  /// check().
  /// </summary>
  public string status;

  public int hp;

  public int maxhp;

  public GameObject healthbar;

  public GameObject maxhealthbar;

  public int punchdamage;

  public int throwdamage;

  public GameObject vor;

  public GameObject hinter;

  /// <summary>
  /// Used as a busy flag: 1 while a fight() or hitbasis() coroutine runs, 0 when Update may start
  /// the next swing.
  /// </summary>
  public int immun;

  /// <summary>
  /// Remembers which nearest "Player"-tagged object last hit this unit, so ratimmun can be reset
  /// when a different one arrives.
  /// </summary>
  public GameObject aktuelleratte;

  public bool ratimmun;

  /// <summary>
  /// Set as soon as die() starts, so Update starts it once; realdead is only set at the end, just
  /// before the object is destroyed, and check() on other units waits for that.
  /// </summary>
  public bool dead;

  public bool realdead;

  public GameObject stone1;

  public GameObject stone2;

  /// <summary>
  /// True while an idle() coroutine is running; checking plays the same role for check().
  /// </summary>
  public bool idleing;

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

  public virtual void Start()
  {
    // Random.Range with ints excludes the upper bound, so zufall is 0 or 1 and each of the two
    // money sounds has an even chance.
    int zufall = Random.Range(0, 2);
    if (zufall == 0)
      this.geldsound = this.geldsound1;
    else
      this.geldsound = this.geldsound2;
    GameObject stats;
    if (!Network.isServer && !Network.isClient && Application.loadedLevelName == "basegameoffline")
    {
      // Offline, stats are read from the nearest "stats" object's rotation angles and that object
      // is then destroyed. Example with x = 15 and y = 15: punch (15 + 15) / 1.7 = 17, throw (15 +
      // 30) / 1.7 = 26, hp 20 + 40 = 60.
      stats = this.GetClosestObject("stats");
      this.punchdamage = (int) ((15 + stats.transform.eulerAngles.x * 30 / 15 / 2) / 1.7f);
      this.throwdamage = (int) ((15 + stats.transform.eulerAngles.x * 30 / 15) / 1.7f);
      this.hp = (int) (20 + stats.transform.eulerAngles.y * 40 / 15);
      Object.Destroy(stats);
    }
    else if (Network.isServer && this.transform.position.x < 0 || Network.isClient && this.transform.position.x > 0)
    {
      // Here the preference values are ints, so the products and divisions truncate before the
      // float step. Example momodamage = 5: 150 / 15 / 2 = 5, (15 + 5) / 1.7 gives punch 11; throw
      // (15 + 10) / 1.7 gives 14; momohealth = 5 gives hp 20 + 200 / 15 = 33.
      this.punchdamage = (int) ((15 + PlayerPrefs.GetInt("momodamage") * 30 / 15 / 2) / 1.7f);
      this.throwdamage = (int) ((15 + PlayerPrefs.GetInt("momodamage") * 30 / 15) / 1.7f);
      this.hp = 20 + PlayerPrefs.GetInt("momohealth") * 40 / 15;
    }
    else
    {
      this.punchdamage = (int) ((15 + PlayerPrefs.GetInt("enemymp") * 30 / 15 / 2) / 1.7f);
      this.throwdamage = (int) ((15 + PlayerPrefs.GetInt("enemymp") * 30 / 15) / 1.7f);
      this.hp = 20 + PlayerPrefs.GetInt("enemymh") * 40 / 15;
      // Units built for the enemy side cost 25 from the stored enemy money when they start.
      PlayerPrefs.SetInt("enemymoney", PlayerPrefs.GetInt("enemymoney") - 25);
    }
    // maxhp keeps the starting value; damage() uses it to scale the health bar and ratdamage() to
    // size the rat hit.
    this.maxhp = this.hp;
    this.idleing = false;
    this.checking = false;
    this.status = "walk";
    this.immun = 0;
    this.dead = false;
    this.realdead = false;
    this.ratimmun = false;
    this.throww = true;
    this.neverthrowagain = false;
    if (!this.isserverposition())
      this.enemybase = GameObject.Find("linksbasis");
    else
      this.enemybase = GameObject.Find("rechtsbasis");
    // Bars are removed for units on the other side from the local view. That means a left-facing
    // unit on a client, a right-facing one on the server, or a right-facing one in level 2; in
    // level 1 the sign of the camera's z decides instead. die() uses the same split to decide who
    // gets the money effect.
    if (this.isserverposition() && Network.isClient || !this.isserverposition() && Network.isServer || !this.isserverposition() && Application.loadedLevel == 2)
    {
      Object.Destroy(this.healthbar);
      Object.Destroy(this.maxhealthbar);
    }
    else if (Application.loadedLevel == 1)
    {
      if (this.isserverposition() && GameObject.Find("Main Camera").transform.position.z > 0 || !this.isserverposition() && GameObject.Find("Main Camera").transform.position.z < 0)
      {
        Object.Destroy(this.healthbar);
        Object.Destroy(this.maxhealthbar);
      }
    }
    // Only a right-facing unit seen from a camera at positive z gets to this point; its bar's z is
    // mirrored to the camera's side.
    if (this.isserverposition() || GameObject.Find("Main Camera").transform.position.z <= 0)
      return;
    Vector3 position = this.healthbar.transform.position;
    position.z = this.healthbar.transform.position.z * -1f;
    this.healthbar.transform.position = position;
  }

  public virtual void Update()
  {
    // Rat handling runs only while a "Rat(Clone)" exists and the nearest "Player"-tagged object
    // stands at the same x once both are rounded to whole units.
    if (GameObject.Find("Rat(Clone)") != null && Math.Round(this.GetClosestObject("Player").transform.position.x) == Math.Round(this.transform.position.x))
    {
      if (this.aktuelleratte != this.GetClosestObject("Player"))
      {
        this.aktuelleratte = this.GetClosestObject("Player");
        this.ratimmun = false;
      }
      // The rat only hurts when it and this unit face opposite ways. ratimmun limits this to one
      // hit per rat until a different nearest object is seen.
      if (this.transform.eulerAngles.y < 180 && this.GetClosestObject("Player").transform.eulerAngles.y > 180)
      {
        if (!this.ratimmun)
        {
          this.ratimmun = true;
          this.ratdamage();
        }
      }
      else if (this.transform.eulerAngles.y > 180 && this.GetClosestObject("Player").transform.eulerAngles.y < 180 && !this.ratimmun)
      {
        this.ratimmun = true;
        this.ratdamage();
      }
    }
    // Zero or negative hp overrides any other state in this frame, before the dispatch below.
    if (this.hp <= 0)
      this.status = "die";
    if (this.status == "walk")
      this.walk();
    else if (this.status == "idle")
    {
      // idle() and check() run side by side; each is restarted on a later frame after it clears
      // its own flag.
      if (!this.idleing)
      {
        this.idleing = true;
        this.StartCoroutine_Auto(this.idle());
      }
      if (!this.checking)
      {
        this.checking = true;
        this.StartCoroutine_Auto(this.check());
      }
    }
    else if (this.status == "fight")
    {
      if (this.immun == 0)
      {
        this.immun = 1;
        this.StartCoroutine_Auto(this.fight());
      }
    }
    else if (this.status == "die")
    {
      if (!this.dead)
      {
        this.dead = true;
        this.StartCoroutine_Auto(this.die());
      }
    }
    else if (this.status == "basehit" && this.immun == 0)
    {
      this.immun = 1;
      this.StartCoroutine_Auto(this.hitbasis());
    }
    // If the unit in vor has died, this unit falls back to idle, and check() then waits for it to
    // be fully gone.
    if (this.vor != null)
    {
      if (this.hp > 0)
      {
        string name = this.vor.name;
        if (name == "Ram(Clone)")
        {
          if (this.vor.gameObject.GetComponent<ram>().dead)
            this.status = "idle";
        }
        else if (name == "Frankie(Clone)")
        {
          if (this.vor.gameObject.GetComponent<frankie>().dead)
            this.status = "idle";
        }
        else if (name == "Momo(Clone)")
        {
          if (this.vor.gameObject.GetComponent<momo>().dead)
            this.status = "idle";
        }
        else if (name == "Sheep(Clone)" && this.vor.gameObject.GetComponent<sheep>().dead)
          this.status = "idle";
      }
      else
        this.status = "die";
    }
    // Walking within 9 units of the far edge while facing that way switches to attacking the base,
    // unless already fighting or dying.
    if (this.transform.position.x >= 9 && this.transform.eulerAngles.y > 180)
    {
      if (this.status != "fight" && this.status != "die")
        this.status = "basehit";
    }
    else if (this.transform.position.x <= -9 && this.transform.eulerAngles.y < 180 && this.status != "fight" && this.status != "die")
      this.status = "basehit";
  }

  public virtual void OnCollisionEnter(Collision collision)
  {
    // Stones never change the vor and hinter links or the state.
    if (collision.gameObject.tag == "stone")
      return;
    // Only the first contact ahead is kept in vor. An object behind, on the side opposite to the
    // facing, goes to hinter only while vor is still empty.
    if (this.vor == null)
    {
      if (this.transform.eulerAngles.y > 180)
      {
        if (this.transform.position.x < collision.transform.position.x)
          this.vor = collision.gameObject;
        else
          this.hinter = collision.gameObject;
      }
      else if (this.transform.eulerAngles.y < 180)
      {
        if (this.transform.position.x > collision.transform.position.x)
          this.vor = collision.gameObject;
        else
          this.hinter = collision.gameObject;
      }
    }
    // Same facing means an ally. Bumping into one ahead makes this unit wait as idle; bumping into
    // an enemy, whose facing differs, starts a fight if the unit in vor is alive.
    if (collision.transform.eulerAngles.y < 180 && this.transform.eulerAngles.y < 180 || collision.transform.eulerAngles.y > 180 && this.transform.eulerAngles.y > 180)
    {
      if (this.status != "fight" && this.status != "basehit")
      {
        if (this.transform.eulerAngles.y > 180)
        {
          if (this.transform.position.x < collision.transform.position.x && this.hp > 0)
            this.status = "idle";
        }
        else if (this.transform.eulerAngles.y < 180 && this.transform.position.x > collision.transform.position.x && this.hp > 0)
          this.status = "idle";
      }
    }
    else if (this.vor != null)
    {
      string name = this.vor.name;
      if (name == "Ram(Clone)")
      {
        if (this.vor.GetComponent<ram>().hp > 0)
          this.status = "fight";
      }
      else if (name == "Sheep(Clone)")
      {
        if (this.vor.GetComponent<sheep>().hp > 0)
          this.status = "fight";
      }
      else if (name == "Momo(Clone)")
      {
        if (this.vor.GetComponent<momo>().hp > 0)
          this.status = "fight";
      }
      else if (name == "Frankie(Clone)" && this.vor.GetComponent<frankie>().hp > 0)
        this.status = "fight";
    }
    // The facing is snapped to exactly 90 or 270. After the first block sets 90, the second test
    // is false, so only one block applies.
    if (this.transform.eulerAngles.y < 180)
    {
      Vector3 eulerAngles = this.transform.eulerAngles;
      eulerAngles.y = 90;
      this.transform.eulerAngles = eulerAngles;
    }
    if (this.transform.eulerAngles.y > 180)
    {
      Vector3 eulerAngles = this.transform.eulerAngles;
      eulerAngles.y = 270;
      this.transform.eulerAngles = eulerAngles;
    }
    // Kinematic stops physics pushes while the units touch; walk() turns it off again.
    this.GetComponent<Rigidbody>().isKinematic = true;
  }

  public virtual void walk()
  {
    this.GetComponent<Animation>().Play("Momo_Walk");
    if (this.transform.eulerAngles.y < 180)
    {
      this.GetComponent<Rigidbody>().isKinematic = false;
      // Translate works in local space, so the same -2 units per second along forward moves each
      // facing toward its own target.
      this.transform.Translate(Vector3.forward * Time.deltaTime * -2);
    }
    if (this.transform.eulerAngles.y <= 180)
      return;
    this.GetComponent<Rigidbody>().isKinematic = false;
    this.transform.Translate(Vector3.forward * Time.deltaTime * -2);
  }

  /// <summary>
  /// Copies status, whether hp is above zero, and the vor and hinter links from any of the four
  /// unit kinds. Returns false, with null and false outputs, for any other object name.
  /// </summary>
  private static bool readunit(GameObject unit, out string unitstatus, out bool unitalive, out GameObject unitvor, out GameObject unithinter)
  {
    unitstatus = null;
    unitalive = false;
    unitvor = null;
    unithinter = null;
    switch (unit.name)
    {
      case "Ram(Clone)":
        ram ramunit = unit.GetComponent<ram>();
        unitstatus = ramunit.status;
        unitalive = ramunit.hp > 0;
        unitvor = ramunit.vor;
        unithinter = ramunit.hinter;
        return true;
      case "Frankie(Clone)":
        frankie frankieunit = unit.GetComponent<frankie>();
        unitstatus = frankieunit.status;
        unitalive = frankieunit.hp > 0;
        unitvor = frankieunit.vor;
        unithinter = frankieunit.hinter;
        return true;
      case "Momo(Clone)":
        momo momounit = unit.GetComponent<momo>();
        unitstatus = momounit.status;
        unitalive = momounit.hp > 0;
        unitvor = momounit.vor;
        unithinter = momounit.hinter;
        return true;
      case "Sheep(Clone)":
        sheep sheepunit = unit.GetComponent<sheep>();
        unitstatus = sheepunit.status;
        unitalive = sheepunit.hp > 0;
        unitvor = sheepunit.vor;
        unithinter = sheepunit.hinter;
        return true;
    }
    return false;
  }

  public virtual IEnumerator idle()
  {
    // The throw clip is sped up; the waits below are fixed times and do not read the clip length.
    this.GetComponent<Animation>()["Momo_Throw1"].speed = 1.2f;
    bool throwstone = false;
    bool lastthrow = false;
    bool showidle = true;
    string vorstatus;
    bool voralive;
    GameObject vorvor;
    GameObject vorhinter;
    if (this.vor != null && this.hp > 0 && !this.neverthrowagain && momo.readunit(this.vor, out vorstatus, out voralive, out vorvor, out vorhinter))
    {
      // A throw happens over a unit ahead that is fighting or hitting a base. If that unit is dead
      // but still has a live link ahead, other than this unit, one last throw is allowed.
      if (vorstatus == "fight" || vorstatus == "basehit")
        throwstone = true;
      else if (!voralive && vorvor != null && this.throww && vorvor != this.gameObject)
      {
        throwstone = true;
        lastthrow = true;
      }
      else if (Mathf.RoundToInt(this.vor.transform.eulerAngles.y) != Mathf.RoundToInt(this.transform.eulerAngles.y))
      {
        // Facing an enemy that is dying and has someone behind it ends all throwing; one throw is
        // still made if that unit behind is not dying too.
        if (vorstatus == "die" && vorhinter != null && this.throww)
        {
          this.throww = false;
          this.neverthrowagain = true;
          string hinterstatus;
          bool hinteralive;
          GameObject hintervor;
          GameObject hinterhinter;
          if (momo.readunit(vorhinter, out hinterstatus, out hinteralive, out hintervor, out hinterhinter) && hinterstatus != "die")
            throwstone = true;
        }
        else if (this.vor.name == "Sheep(Clone)")
          showidle = false;
      }
    }
    if (throwstone)
    {
      this.GetComponent<Animation>().Play("Momo_Throw1");
      // The direction is fixed before waiting, so the stone matches the facing at the start of the
      // animation.
      bool wurfzwei = this.transform.eulerAngles.y > 180;
      // The stone appears about 0.41 s into the throw; the whole throw takes about 1.23 s before
      // idleing is cleared.
      yield return new WaitForSeconds(0.41111112f);
      if (wurfzwei)
        this.wurf2();
      else
        this.wurf();
      yield return new WaitForSeconds(0.82222223f);
      if (lastthrow)
      {
        this.throww = false;
        this.neverthrowagain = true;
      }
    }
    else if (showidle)
      this.GetComponent<Animation>().Play("Momo_Idle1");
    // Clearing the flag lets Update start another idle() on a later frame while status stays
    // "idle".
    this.idleing = false;
  }

  public virtual IEnumerator fight()
  {
    // One swing lasts 0.375 + 0.625 = 1 s: damage lands at 0.375 s and the effect spawns right
    // after it.
    this.GetComponent<Animation>().Play("Momo_TailWhip", PlayMode.StopAll);
    yield return new WaitForSeconds(0.375f);
    if (this.vor != null && this.hp > 0)
    {
      switch (this.vor.name)
      {
        case "Ram(Clone)":
          this.vor.GetComponent<ram>().damage(this.punchdamage);
          break;
        case "Frankie(Clone)":
          this.vor.GetComponent<frankie>().damage(this.punchdamage);
          break;
        case "Momo(Clone)":
          this.vor.GetComponent<momo>().damage(this.punchdamage);
          break;
        case "Sheep(Clone)":
          this.vor.GetComponent<sheep>().damage(this.punchdamage);
          break;
      }
      // Random.Range(1, 5) yields 1 to 4, one per punch sound.
      switch (Random.Range(1, 5))
      {
        case 1:
          this.GetComponent<AudioSource>().PlayOneShot(this.punch1);
          break;
        case 2:
          this.GetComponent<AudioSource>().PlayOneShot(this.punch2);
          break;
        case 3:
          this.GetComponent<AudioSource>().PlayOneShot(this.punch3);
          break;
        case 4:
          this.GetComponent<AudioSource>().PlayOneShot(this.punch4);
          break;
      }
    }
    if (this.hp > 0)
    {
      // The camera's y is compared with 2.23 exactly to choose between two effect placements: z =
      // -4 with a 180 degree turn, or z = -1 without one.
      if (GameObject.Find("Main Camera").transform.position.y == 2.23f)
      {
        if (this.transform.eulerAngles.y > 180)
          Object.Instantiate(this.bam, new Vector3(this.transform.position.x + 0.6f, this.transform.position.y + 0.4f, -4), Quaternion.Euler(-30, 180, 0));
        else
          Object.Instantiate(this.bam, new Vector3(this.transform.position.x - 0.6f, this.transform.position.y + 0.4f, -4), Quaternion.Euler(-30, 180, 0));
      }
      else if (this.transform.eulerAngles.y > 180)
        Object.Instantiate(this.bam, new Vector3(this.transform.position.x + 0.6f, this.transform.position.y + 0.4f, -1), Quaternion.Euler(-30, 0, 0));
      else
        Object.Instantiate(this.bam, new Vector3(this.transform.position.x - 0.6f, this.transform.position.y + 0.4f, -1), Quaternion.Euler(-30, 0, 0));
      yield return new WaitForSeconds(0.625f);
      // After the swing, a dead unit in vor ends the fight (idle), and this unit's own death ends
      // it too (die).
      if (this.vor != null)
      {
        if (this.hp > 0)
        {
          string name = this.vor.name;
          if (name == "Ram(Clone)")
          {
            if (this.vor.gameObject.GetComponent<ram>().dead)
              this.status = "idle";
          }
          else if (name == "Frankie(Clone)")
          {
            if (this.vor.gameObject.GetComponent<frankie>().dead)
              this.status = "idle";
          }
          else if (name == "Momo(Clone)")
          {
            if (this.vor.gameObject.GetComponent<momo>().dead)
              this.status = "idle";
          }
          else if (name == "Sheep(Clone)" && this.vor.gameObject.GetComponent<sheep>().dead)
            this.status = "idle";
        }
        else
          this.status = "die";
      }
    }
    // Resetting immun lets Update start the next swing while status is still "fight".
    this.immun = 0;
  }

  public virtual void ratdamage()
  {
    // Takes half of maxhp using int division, e.g. maxhp 33 loses 16 per rat hit.
    this.damage(this.maxhp / 2);
    switch (Random.Range(1, 5))
    {
      case 1:
        this.GetComponent<AudioSource>().PlayOneShot(this.punch1);
        break;
      case 2:
        this.GetComponent<AudioSource>().PlayOneShot(this.punch2);
        break;
      case 3:
        this.GetComponent<AudioSource>().PlayOneShot(this.punch3);
        break;
      case 4:
        this.GetComponent<AudioSource>().PlayOneShot(this.punch4);
        break;
    }
    if (GameObject.Find("Main Camera").transform.position.y == 2.23f)
    {
      if (this.transform.eulerAngles.y > 180)
        Object.Instantiate(this.bam, new Vector3(this.transform.position.x + 0.2f, this.transform.position.y + 0.35f, -2.09f), Quaternion.Euler(-30, 180, 0));
      else
        Object.Instantiate(this.bam, new Vector3(this.transform.position.x - 0.2f, this.transform.position.y + 0.35f, -2.09f), Quaternion.Euler(-30, 180, 0));
    }
    else if (this.transform.eulerAngles.y > 180)
      Object.Instantiate(this.bam, new Vector3(this.transform.position.x + 0.2f, this.transform.position.y + 0.35f, 0.91f), Quaternion.Euler(-30, 0, 0));
    else
      Object.Instantiate(this.bam, new Vector3(this.transform.position.x - 0.2f, this.transform.position.y + 0.35f, 0.91f), Quaternion.Euler(-30, 0, 0));
  }

  /// <summary>
  /// Runs once per start. If the unit ahead is fully gone, vor is cleared and walking resumes; if
  /// it walks again, this unit follows after 0.2 s; otherwise nothing changes until Update restarts
  /// this check.
  /// </summary>
  public virtual IEnumerator check()
  {
    if (this.vor != null)
    {
      switch (this.vor.name)
      {
        case "Ram(Clone)":
          if (this.vor.GetComponent<ram>().realdead)
          {
            this.vor = null;
            this.status = "walk";
            break;
          }
          if (this.vor.GetComponent<ram>().status == "walk")
          {
            yield return new WaitForSeconds(0.2f);
            this.status = "walk";
            break;
          }
          break;
        case "Frankie(Clone)":
          if (this.vor.GetComponent<frankie>().realdead)
          {
            this.vor = null;
            this.status = "walk";
            break;
          }
          if (this.vor.GetComponent<frankie>().status == "walk")
          {
            yield return new WaitForSeconds(0.2f);
            this.status = "walk";
            break;
          }
          break;
        case "Momo(Clone)":
          if (this.vor.GetComponent<momo>().realdead)
          {
            this.vor = null;
            this.status = "walk";
            break;
          }
          if (this.vor.GetComponent<momo>().status == "walk")
          {
            yield return new WaitForSeconds(0.2f);
            this.status = "walk";
            break;
          }
          break;
        case "Sheep(Clone)":
          if (this.vor.GetComponent<sheep>().realdead)
          {
            this.vor = null;
            this.status = "walk";
            break;
          }
          if (this.vor.GetComponent<sheep>().status == "walk")
          {
            yield return new WaitForSeconds(0.2f);
            this.status = "walk";
            break;
          }
          break;
      }
    }
    else
      this.status = "walk";
    this.checking = false;
  }

  public virtual void wurf()
  {
    // A unit that has lost all hp during the throw animation throws nothing.
    if (this.hp <= 0)
      return;
    // stone1 spawns at this unit's x but at a fixed height and depth, tilted -10 degrees about x;
    // wurf2 uses +10 for the other facing.
    Object.Instantiate(this.stone1, new Vector3(this.transform.position.x, 0.7f, -0.59f), Quaternion.Euler(-10, 0, 0));
  }

  public virtual void wurf2()
  {
    if (this.hp <= 0)
      return;
    Object.Instantiate(this.stone1, new Vector3(this.transform.position.x, 0.7f, -0.59f), Quaternion.Euler(10, 0, 0));
  }

  public virtual IEnumerator die()
  {
    this.GetComponent<Animation>()["Momo_Death"].speed = 1.5f;
    if (!this.GetComponent<Rigidbody>().isKinematic)
      this.transform.Translate(new Vector3(0, 0, 0));
    this.GetComponent<AudioSource>().pitch = 1;
    this.GetComponent<AudioSource>().PlayOneShot(this.diee);
    Object.Destroy(this.healthbar);
    Object.Destroy(this.maxhealthbar);
    this.GetComponent<Animation>().Play("Momo_Death", PlayMode.StopAll);
    // The clip plays at 1.5x, so its real length is length / 1.5; the wait ends 0.05 s before
    // that, e.g. a 1.5 s clip gives 0.95 s.
    yield return new WaitForSeconds(this.GetComponent<Animation>()["Momo_Death"].length / 1.5f - 0.05f);
    if (this.isserverposition() && Network.isClient || !this.isserverposition() && Network.isServer || !this.isserverposition() && Application.loadedLevel == 2)
    {
      // The money effect is placed in screen pixels, at 34% across and 61% up.
      Object.Instantiate(this.givemoney, new Vector3(0.34f * Screen.width, 0.61f * Screen.height, 0), Quaternion.Euler(0, 0, 0));
      this.GetComponent<AudioSource>().PlayOneShot(this.geldsound);
      // figanz is lowered by one for each unit of the other side that dies in view here.
      PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz") - 1);
    }
    else if (Application.loadedLevel == 1)
    {
      if (GameObject.Find("Main Camera").transform.position.z < 0 && !this.isserverposition())
      {
        Object.Instantiate(this.givemoney, new Vector3(0.34f * Screen.width, 0.61f * Screen.height, 0), Quaternion.Euler(0, 0, 0));
        this.GetComponent<AudioSource>().PlayOneShot(this.geldsound);
        PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz") - 1);
      }
      else if (GameObject.Find("Main Camera").transform.position.z > 0 && this.isserverposition())
      {
        Object.Instantiate(this.givemoney, new Vector3(0.34f * Screen.width, 0.61f * Screen.height, 0), Quaternion.Euler(0, 0, 0));
        this.GetComponent<AudioSource>().PlayOneShot(this.geldsound);
        PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz") - 1);
      }
    }
    else
    {
      // In any other level each death adds 11 to both stored money values.
      PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney") + 11);
      PlayerPrefs.SetInt("enemymoney", PlayerPrefs.GetInt("enemymoney") + 11);
    }
    // realdead is set before Destroy so other units' check() can see it and release their vor
    // link.
    this.realdead = true;
    Object.Destroy(this.gameObject);
  }

  public virtual IEnumerator hitbasis()
  {
    this.GetComponent<Rigidbody>().isKinematic = true;
    this.GetComponent<Animation>().Play("Momo_TailWhip", PlayMode.StopAll);
    yield return new WaitForSeconds(0.5f);
    // One point of base damage per cycle; with the two 0.5 s waits that is one hit per second
    // while status stays "basehit".
    this.enemybase.GetComponent<basis>().damage(1);
    switch (Random.Range(1, 5))
    {
      case 1:
        this.GetComponent<AudioSource>().PlayOneShot(this.punch1);
        break;
      case 2:
        this.GetComponent<AudioSource>().PlayOneShot(this.punch2);
        break;
      case 3:
        this.GetComponent<AudioSource>().PlayOneShot(this.punch3);
        break;
      case 4:
        this.GetComponent<AudioSource>().PlayOneShot(this.punch4);
        break;
    }
    if (GameObject.Find("Main Camera").transform.position.y == 2.23f)
    {
      if (this.transform.eulerAngles.y > 180)
        Object.Instantiate(this.bam, new Vector3(this.transform.position.x + 0.6f, this.transform.position.y + 0.4f, -4), Quaternion.Euler(-30, 180, 0));
      else
        Object.Instantiate(this.bam, new Vector3(this.transform.position.x - 0.6f, this.transform.position.y + 0.4f, -4), Quaternion.Euler(-30, 180, 0));
    }
    else if (this.transform.eulerAngles.y > 180)
      Object.Instantiate(this.bam, new Vector3(this.transform.position.x + 0.6f, this.transform.position.y + 0.4f, -1), Quaternion.Euler(-30, 0, 0));
    else
      Object.Instantiate(this.bam, new Vector3(this.transform.position.x - 0.6f, this.transform.position.y + 0.4f, -1), Quaternion.Euler(-30, 0, 0));
    yield return new WaitForSeconds(0.5f);
    // Clearing immun lets Update start the next base hit.
    this.immun = 0;
  }

  /// <summary>
  /// Returns null when nothing has the tag. Because the test is &lt;=, a later object at equal
  /// distance replaces an earlier one.
  /// </summary>
  public virtual GameObject GetClosestObject(string tag)
  {
    GameObject closestObject = null;
    foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag(tag))
    {
      if (closestObject == null)
        closestObject = gameObject;
      if (Vector3.Distance(this.transform.position, gameObject.transform.position) <= Vector3.Distance(this.transform.position, closestObject.transform.position))
        closestObject = gameObject;
    }
    return closestObject;
  }

  public virtual void damage(double wieviel)
  {
    // weite is the full bar width in pixels, scaled from 72 at a screen height of 678. 72 *
    // Screen.height is an int product before the float division.
    int weite = Mathf.RoundToInt(72 * Screen.height / 678f);
    // hp drops even when the bar is gone, since the null check comes after.
    this.hp = (int) (this.hp - wieviel);
    if (this.healthbar == null)
      return;
    // The bar shrinks by the damage as a share of maxhp, e.g. 10 of 40 at weite 72 takes 18 pixels
    // off, and its width is never set below -weite.
    if (this.healthbar.GetComponent<GUITexture>().pixelInset.width - Mathf.RoundToInt((float) (wieviel / this.maxhp * weite)) < -weite)
    {
      Rect pixelInset = this.healthbar.GetComponent<GUITexture>().pixelInset;
      pixelInset.width = -weite;
      this.healthbar.GetComponent<GUITexture>().pixelInset = pixelInset;
    }
    else
    {
      Rect pixelInset = this.healthbar.GetComponent<GUITexture>().pixelInset;
      pixelInset.width = this.healthbar.GetComponent<GUITexture>().pixelInset.width - Mathf.RoundToInt((float) (wieviel / this.maxhp * weite));
      this.healthbar.GetComponent<GUITexture>().pixelInset = pixelInset;
    }
  }

  /// <summary>
  /// The y rotation decides side: above 180 counts as the server position, which Start pairs with
  /// attacking "rechtsbasis".
  /// </summary>
  public virtual bool isserverposition() => this.transform.eulerAngles.y > 180;
}
