using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class momo : MonoBehaviour
{
  public bool throww;

  public bool neverthrowagain;

  public string status;

  public int hp;

  public int maxhp;

  public GameObject healthbar;

  public GameObject maxhealthbar;

  public int punchdamage;

  public int throwdamage;

  public GameObject vor;

  public GameObject hinter;

  public int immun;

  public GameObject aktuelleratte;

  public bool ratimmun;

  public bool dead;

  public bool realdead;

  public GameObject stone1;

  public GameObject stone2;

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
    int num = Random.Range(0, 2);
    if (num == 0)
      this.geldsound = this.geldsound1;
    else
      this.geldsound = this.geldsound2;
    GameObject stats;
    if (!Network.isServer && !Network.isClient && Application.loadedLevelName == "basegameoffline")
    {
      stats = this.GetClosestObject("stats");
      this.punchdamage = (int) ((15 + stats.transform.eulerAngles.x * 30 / 15 / 2) / 1.7f);
      this.throwdamage = (int) ((15 + stats.transform.eulerAngles.x * 30 / 15) / 1.7f);
      this.hp = (int) (20 + stats.transform.eulerAngles.y * 40 / 15);
      Object.Destroy(stats);
    }
    else if (Network.isServer && this.transform.position.x < 0.0 || Network.isClient && this.transform.position.x > 0.0)
    {
      this.punchdamage = (int) ((15 + PlayerPrefs.GetInt("momodamage") * 30 / 15 / 2) / 1.7f);
      this.throwdamage = (int) ((15 + PlayerPrefs.GetInt("momodamage") * 30 / 15) / 1.7f);
      this.hp = 20 + PlayerPrefs.GetInt("momohealth") * 40 / 15;
    }
    else
    {
      this.punchdamage = (int) ((15 + PlayerPrefs.GetInt("enemymp") * 30 / 15 / 2) / 1.7f);
      this.throwdamage = (int) ((15 + PlayerPrefs.GetInt("enemymp") * 30 / 15) / 1.7f);
      this.hp = 20 + PlayerPrefs.GetInt("enemymh") * 40 / 15;
      PlayerPrefs.SetInt("enemymoney", PlayerPrefs.GetInt("enemymoney") - 25);
    }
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
    if (this.isserverposition() && Network.isClient || !this.isserverposition() && Network.isServer || !this.isserverposition() && Application.loadedLevel == 2)
    {
      Object.Destroy(this.healthbar);
      Object.Destroy(this.maxhealthbar);
    }
    else if (Application.loadedLevel == 1)
    {
      if (this.isserverposition() && (double) GameObject.Find("Main Camera").transform.position.z > 0.0 || !this.isserverposition() && (double) GameObject.Find("Main Camera").transform.position.z < 0.0)
      {
        Object.Destroy(this.healthbar);
        Object.Destroy(this.maxhealthbar);
      }
    }
    if (this.isserverposition() || (double) GameObject.Find("Main Camera").transform.position.z <= 0.0)
      return;
    float num1 = this.healthbar.transform.position.z * -1f;
    Vector3 position = this.healthbar.transform.position;
    position.z = num1;
    this.healthbar.transform.position = position;
  }

  public virtual void Update()
  {
    bool flag = true;
    if ((Object) GameObject.Find("Rat(Clone)") != (Object) null && Math.Round((double) this.GetClosestObject("Player").transform.position.x) == Math.Round((double) this.transform.position.x))
    {
      if ((Object) this.aktuelleratte != (Object) this.GetClosestObject("Player"))
      {
        this.aktuelleratte = this.GetClosestObject("Player");
        this.ratimmun = false;
      }
      if ((double) this.transform.eulerAngles.y < 180.0 && (double) this.GetClosestObject("Player").transform.eulerAngles.y > 180.0)
      {
        if (!this.ratimmun)
        {
          this.ratimmun = true;
          this.ratdamage();
        }
      }
      else if ((double) this.transform.eulerAngles.y > 180.0 && (double) this.GetClosestObject("Player").transform.eulerAngles.y < 180.0 && !this.ratimmun)
      {
        this.ratimmun = true;
        this.ratdamage();
      }
    }
    if (this.hp <= 0)
      this.status = "die";
    if (this.status == "walk")
      this.walk();
    else if (this.status == "idle")
    {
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
    if ((Object) this.vor != (Object) null)
    {
      if (this.hp > 0)
      {
        string name = this.vor.name;
        if (name == "Ram(Clone)")
        {
          if (((ram) this.vor.gameObject.GetComponent(typeof (ram))).dead == flag)
            this.status = "idle";
        }
        else if (name == "Frankie(Clone)")
        {
          if (((frankie) this.vor.gameObject.GetComponent(typeof (frankie))).dead == flag)
            this.status = "idle";
        }
        else if (name == "Momo(Clone)")
        {
          if (((momo) this.vor.gameObject.GetComponent(typeof (momo))).dead == flag)
            this.status = "idle";
        }
        else if (name == "Sheep(Clone)" && ((sheep) this.vor.gameObject.GetComponent(typeof (sheep))).dead == flag)
          this.status = "idle";
      }
      else
        this.status = "die";
    }
    if ((double) this.transform.position.x >= 9.0 && (double) this.transform.eulerAngles.y > 180.0)
    {
      if (this.status != "fight" && this.status != "die")
        this.status = "basehit";
    }
    else if ((double) this.transform.position.x <= -9.0 && (double) this.transform.eulerAngles.y < 180.0 && this.status != "fight" && this.status != "die")
      this.status = "basehit";
  }

  public virtual void OnCollisionEnter(Collision collision)
  {
    if (collision.gameObject.tag == "stone")
      return;
    if ((Object) this.vor == (Object) null)
    {
      if ((double) this.transform.eulerAngles.y > 180.0)
      {
        if ((double) this.transform.position.x < (double) collision.transform.position.x)
          this.vor = collision.gameObject;
        else
          this.hinter = collision.gameObject;
      }
      else if ((double) this.transform.eulerAngles.y < 180.0)
      {
        if ((double) this.transform.position.x > (double) collision.transform.position.x)
          this.vor = collision.gameObject;
        else
          this.hinter = collision.gameObject;
      }
    }
    if ((double) collision.transform.eulerAngles.y < 180.0 && (double) this.transform.eulerAngles.y < 180.0 || (double) collision.transform.eulerAngles.y > 180.0 && (double) this.transform.eulerAngles.y > 180.0)
    {
      if (this.status != "fight" && this.status != "basehit")
      {
        if ((double) this.transform.eulerAngles.y > 180.0)
        {
          if ((double) this.transform.position.x < (double) collision.transform.position.x && this.hp > 0)
            this.status = "idle";
        }
        else if ((double) this.transform.eulerAngles.y < 180.0 && (double) this.transform.position.x > (double) collision.transform.position.x && this.hp > 0)
          this.status = "idle";
      }
    }
    else if ((Object) this.vor != (Object) null)
    {
      string name = this.vor.name;
      if (name == "Ram(Clone)")
      {
        if (((ram) this.vor.GetComponent(typeof (ram))).hp > 0)
          this.status = "fight";
      }
      else if (name == "Sheep(Clone)")
      {
        if (((sheep) this.vor.GetComponent(typeof (sheep))).hp > 0)
          this.status = "fight";
      }
      else if (name == "Momo(Clone)")
      {
        if (((momo) this.vor.GetComponent(typeof (momo))).hp > 0)
          this.status = "fight";
      }
      else if (name == "Frankie(Clone)" && ((frankie) this.vor.GetComponent(typeof (frankie))).hp > 0)
        this.status = "fight";
    }
    if ((double) this.transform.eulerAngles.y < 180.0)
    {
      Vector3 eulerAngles = this.transform.eulerAngles;
      eulerAngles.y = (float) 90;
      this.transform.eulerAngles = eulerAngles;
    }
    if ((double) this.transform.eulerAngles.y > 180.0)
    {
      Vector3 eulerAngles = this.transform.eulerAngles;
      eulerAngles.y = (float) 270;
      this.transform.eulerAngles = eulerAngles;
    }
    this.GetComponent<Rigidbody>().isKinematic = true;
  }

  public virtual void walk()
  {
    this.GetComponent<UnityEngine.Animation>().Play("Momo_Walk");
    if ((double) this.transform.eulerAngles.y < 180.0)
    {
      this.GetComponent<Rigidbody>().isKinematic = false;
      this.transform.Translate(new Vector3((float) 0, (float) 0, (float) 1) * Time.deltaTime * (float) -2);
    }
    if ((double) this.transform.eulerAngles.y <= 180.0)
      return;
    this.GetComponent<Rigidbody>().isKinematic = false;
    this.transform.Translate(new Vector3((float) 0, (float) 0, (float) 1) * Time.deltaTime * (float) -2);
  }

  private static bool readunit(GameObject unit, out string unitstatus, out bool unitalive, out GameObject unitvor, out GameObject unithinter)
  {
    unitstatus = null;
    unitalive = false;
    unitvor = null;
    unithinter = null;
    switch (unit.name)
    {
      case "Ram(Clone)":
        ram ramunit = (ram) unit.GetComponent(typeof (ram));
        unitstatus = ramunit.status;
        unitalive = ramunit.hp > 0;
        unitvor = ramunit.vor;
        unithinter = ramunit.hinter;
        return true;
      case "Frankie(Clone)":
        frankie frankieunit = (frankie) unit.GetComponent(typeof (frankie));
        unitstatus = frankieunit.status;
        unitalive = frankieunit.hp > 0;
        unitvor = frankieunit.vor;
        unithinter = frankieunit.hinter;
        return true;
      case "Momo(Clone)":
        momo momounit = (momo) unit.GetComponent(typeof (momo));
        unitstatus = momounit.status;
        unitalive = momounit.hp > 0;
        unitvor = momounit.vor;
        unithinter = momounit.hinter;
        return true;
      case "Sheep(Clone)":
        sheep sheepunit = (sheep) unit.GetComponent(typeof (sheep));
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
    this.GetComponent<UnityEngine.Animation>()["Momo_Throw1"].speed = 1.2f;
    bool throwstone = false;
    bool lastthrow = false;
    bool showidle = true;
    string vorstatus;
    bool voralive;
    GameObject vorvor;
    GameObject vorhinter;
    if ((Object) this.vor != (Object) null && this.hp > 0 && !this.neverthrowagain && momo.readunit(this.vor, out vorstatus, out voralive, out vorvor, out vorhinter))
    {
      if (vorstatus == "fight" || vorstatus == "basehit")
        throwstone = true;
      else if (!voralive && (Object) vorvor != (Object) null && this.throww && (Object) vorvor != (Object) this.gameObject)
      {
        throwstone = true;
        lastthrow = true;
      }
      else if (Mathf.RoundToInt(this.vor.transform.eulerAngles.y) != Mathf.RoundToInt(this.transform.eulerAngles.y))
      {
        if (vorstatus == "die" && (Object) vorhinter != (Object) null && this.throww)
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
      this.GetComponent<UnityEngine.Animation>().Play("Momo_Throw1");
      bool wurfzwei = (double) this.transform.eulerAngles.y > 180.0;
      yield return (object) new WaitForSeconds(0.41111112f);
      if (wurfzwei)
        this.wurf2();
      else
        this.wurf();
      yield return (object) new WaitForSeconds(0.82222223f);
      if (lastthrow)
      {
        this.throww = false;
        this.neverthrowagain = true;
      }
    }
    else if (showidle)
      this.GetComponent<UnityEngine.Animation>().Play("Momo_Idle1");
    this.idleing = false;
  }

  public virtual IEnumerator fight()
  {
    bool flag = true;
    this.GetComponent<UnityEngine.Animation>().Play("Momo_TailWhip", PlayMode.StopAll);
    yield return (object) new WaitForSeconds(0.375f);
    if ((Object) this.vor != (Object) null && this.hp > 0)
    {
      switch (this.vor.name)
      {
        case "Ram(Clone)":
          ((ram) this.vor.GetComponent(typeof (ram))).damage((double) this.punchdamage);
          break;
        case "Frankie(Clone)":
          ((frankie) this.vor.GetComponent(typeof (frankie))).damage((double) this.punchdamage);
          break;
        case "Momo(Clone)":
          ((momo) this.vor.GetComponent(typeof (momo))).damage((double) this.punchdamage);
          break;
        case "Sheep(Clone)":
          ((sheep) this.vor.GetComponent(typeof (sheep))).damage((double) this.punchdamage);
          break;
      }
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
      if (GameObject.Find("Main Camera").transform.position.y == 2.23f)
      {
        if ((double) this.transform.eulerAngles.y > 180.0)
          Object.Instantiate((Object) this.bam, new Vector3(this.transform.position.x + 0.6f, this.transform.position.y + 0.4f, (float) -4), Quaternion.Euler((float) -30, (float) 180, (float) 0));
        else
          Object.Instantiate((Object) this.bam, new Vector3(this.transform.position.x - 0.6f, this.transform.position.y + 0.4f, (float) -4), Quaternion.Euler((float) -30, (float) 180, (float) 0));
      }
      else if ((double) this.transform.eulerAngles.y > 180.0)
        Object.Instantiate((Object) this.bam, new Vector3(this.transform.position.x + 0.6f, this.transform.position.y + 0.4f, (float) -1), Quaternion.Euler((float) -30, (float) 0, (float) 0));
      else
        Object.Instantiate((Object) this.bam, new Vector3(this.transform.position.x - 0.6f, this.transform.position.y + 0.4f, (float) -1), Quaternion.Euler((float) -30, (float) 0, (float) 0));
      yield return (object) new WaitForSeconds(0.625f);
      if ((Object) this.vor != (Object) null)
      {
        if (this.hp > 0)
        {
          string name = this.vor.name;
          if (name == "Ram(Clone)")
          {
            if (((ram) this.vor.gameObject.GetComponent(typeof (ram))).dead == flag)
              this.status = "idle";
          }
          else if (name == "Frankie(Clone)")
          {
            if (((frankie) this.vor.gameObject.GetComponent(typeof (frankie))).dead == flag)
              this.status = "idle";
          }
          else if (name == "Momo(Clone)")
          {
            if (((momo) this.vor.gameObject.GetComponent(typeof (momo))).dead == flag)
              this.status = "idle";
          }
          else if (name == "Sheep(Clone)" && ((sheep) this.vor.gameObject.GetComponent(typeof (sheep))).dead == flag)
            this.status = "idle";
        }
        else
          this.status = "die";
      }
    }
    this.immun = 0;
  }

  public virtual void ratdamage()
  {
    this.damage((double) (this.maxhp / 2));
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
      if ((double) this.transform.eulerAngles.y > 180.0)
        Object.Instantiate((Object) this.bam, new Vector3(this.transform.position.x + 0.2f, this.transform.position.y + 0.35f, -2.09f), Quaternion.Euler((float) -30, (float) 180, (float) 0));
      else
        Object.Instantiate((Object) this.bam, new Vector3(this.transform.position.x - 0.2f, this.transform.position.y + 0.35f, -2.09f), Quaternion.Euler((float) -30, (float) 180, (float) 0));
    }
    else if ((double) this.transform.eulerAngles.y > 180.0)
      Object.Instantiate((Object) this.bam, new Vector3(this.transform.position.x + 0.2f, this.transform.position.y + 0.35f, 0.91f), Quaternion.Euler((float) -30, (float) 0, (float) 0));
    else
      Object.Instantiate((Object) this.bam, new Vector3(this.transform.position.x - 0.2f, this.transform.position.y + 0.35f, 0.91f), Quaternion.Euler((float) -30, (float) 0, (float) 0));
  }

  public virtual IEnumerator check()
  {
    bool flag = true;
    if ((Object) this.vor != (Object) null)
    {
      switch (this.vor.name)
      {
        case "Ram(Clone)":
          if (((ram) this.vor.GetComponent(typeof (ram))).realdead == flag)
          {
            this.vor = (GameObject) null;
            this.status = "walk";
            break;
          }
          if (((ram) this.vor.GetComponent(typeof (ram))).status == "walk")
          {
            yield return (object) new WaitForSeconds(0.2f);
            this.status = "walk";
            break;
          }
          break;
        case "Frankie(Clone)":
          if (((frankie) this.vor.GetComponent(typeof (frankie))).realdead == flag)
          {
            this.vor = (GameObject) null;
            this.status = "walk";
            break;
          }
          if (((frankie) this.vor.GetComponent(typeof (frankie))).status == "walk")
          {
            yield return (object) new WaitForSeconds(0.2f);
            this.status = "walk";
            break;
          }
          break;
        case "Momo(Clone)":
          if (((momo) this.vor.GetComponent(typeof (momo))).realdead == flag)
          {
            this.vor = (GameObject) null;
            this.status = "walk";
            break;
          }
          if (((momo) this.vor.GetComponent(typeof (momo))).status == "walk")
          {
            yield return (object) new WaitForSeconds(0.2f);
            this.status = "walk";
            break;
          }
          break;
        case "Sheep(Clone)":
          if (((sheep) this.vor.GetComponent(typeof (sheep))).realdead == flag)
          {
            this.vor = (GameObject) null;
            this.status = "walk";
            break;
          }
          if (((sheep) this.vor.GetComponent(typeof (sheep))).status == "walk")
          {
            yield return (object) new WaitForSeconds(0.2f);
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
    if (this.hp <= 0)
      return;
    Object.Instantiate((Object) this.stone1, new Vector3(this.transform.position.x, 0.7f, -0.59f), Quaternion.Euler((float) -10, (float) 0, (float) 0));
  }

  public virtual void wurf2()
  {
    if (this.hp <= 0)
      return;
    Object.Instantiate((Object) this.stone1, new Vector3(this.transform.position.x, 0.7f, -0.59f), Quaternion.Euler((float) 10, (float) 0, (float) 0));
  }

  public virtual IEnumerator die()
  {
    this.GetComponent<UnityEngine.Animation>()["Momo_Death"].speed = 1.5f;
    if (!this.GetComponent<Rigidbody>().isKinematic)
      this.transform.Translate(new Vector3((float) 0, (float) 0, (float) 0));
    this.GetComponent<AudioSource>().pitch = (float) 1;
    this.GetComponent<AudioSource>().PlayOneShot(this.diee);
    Object.Destroy(this.healthbar);
    Object.Destroy(this.maxhealthbar);
    this.GetComponent<UnityEngine.Animation>().Play("Momo_Death", PlayMode.StopAll);
    yield return (object) new WaitForSeconds(this.GetComponent<UnityEngine.Animation>()["Momo_Death"].length / 1.5f - 0.05f);
    if (this.isserverposition() && Network.isClient || !this.isserverposition() && Network.isServer || !this.isserverposition() && Application.loadedLevel == 2)
    {
      Object.Instantiate((Object) this.givemoney, new Vector3(0.34f * (float) Screen.width, 0.61f * (float) Screen.height, (float) 0), Quaternion.Euler((float) 0, (float) 0, (float) 0));
      this.GetComponent<AudioSource>().PlayOneShot(this.geldsound);
      PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz") - 1);
    }
    else if (Application.loadedLevel == 1)
    {
      if ((double) GameObject.Find("Main Camera").transform.position.z < 0.0 && !this.isserverposition())
      {
        Object.Instantiate((Object) this.givemoney, new Vector3(0.34f * (float) Screen.width, 0.61f * (float) Screen.height, (float) 0), Quaternion.Euler((float) 0, (float) 0, (float) 0));
        this.GetComponent<AudioSource>().PlayOneShot(this.geldsound);
        PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz") - 1);
      }
      else if ((double) GameObject.Find("Main Camera").transform.position.z > 0.0 && this.isserverposition())
      {
        Object.Instantiate((Object) this.givemoney, new Vector3(0.34f * (float) Screen.width, 0.61f * (float) Screen.height, (float) 0), Quaternion.Euler((float) 0, (float) 0, (float) 0));
        this.GetComponent<AudioSource>().PlayOneShot(this.geldsound);
        PlayerPrefs.SetInt("figanz", PlayerPrefs.GetInt("figanz") - 1);
      }
    }
    else
    {
      PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney") + 11);
      PlayerPrefs.SetInt("enemymoney", PlayerPrefs.GetInt("enemymoney") + 11);
    }
    this.realdead = true;
    Object.Destroy(this.gameObject);
  }

  public virtual IEnumerator hitbasis()
  {
    this.GetComponent<Rigidbody>().isKinematic = true;
    this.GetComponent<UnityEngine.Animation>().Play("Momo_TailWhip", PlayMode.StopAll);
    yield return (object) new WaitForSeconds(0.5f);
    ((basis) this.enemybase.GetComponent(typeof (basis))).damage((double) 1);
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
      if ((double) this.transform.eulerAngles.y > 180.0)
        Object.Instantiate((Object) this.bam, new Vector3(this.transform.position.x + 0.6f, this.transform.position.y + 0.4f, (float) -4), Quaternion.Euler((float) -30, (float) 180, (float) 0));
      else
        Object.Instantiate((Object) this.bam, new Vector3(this.transform.position.x - 0.6f, this.transform.position.y + 0.4f, (float) -4), Quaternion.Euler((float) -30, (float) 180, (float) 0));
    }
    else if ((double) this.transform.eulerAngles.y > 180.0)
      Object.Instantiate((Object) this.bam, new Vector3(this.transform.position.x + 0.6f, this.transform.position.y + 0.4f, (float) -1), Quaternion.Euler((float) -30, (float) 0, (float) 0));
    else
      Object.Instantiate((Object) this.bam, new Vector3(this.transform.position.x - 0.6f, this.transform.position.y + 0.4f, (float) -1), Quaternion.Euler((float) -30, (float) 0, (float) 0));
    yield return (object) new WaitForSeconds(0.5f);
    this.immun = 0;
  }

  public virtual GameObject GetClosestObject(string tag)
  {
    GameObject closestObject = (GameObject) null;
    foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag(tag))
    {
      if ((Object) closestObject == (Object) null)
        closestObject = gameObject;
      if ((double) Vector3.Distance(this.transform.position, gameObject.transform.position) <= (double) Vector3.Distance(this.transform.position, closestObject.transform.position))
        closestObject = gameObject;
    }
    return closestObject;
  }

  public virtual void damage(double wieviel)
  {
    int num = Mathf.RoundToInt(72 * Screen.height / 678f);
    this.hp = (int) (this.hp - wieviel);
    if (!((Object) this.healthbar != (Object) null))
      return;
    if (this.healthbar.GetComponent<GUITexture>().pixelInset.width - (float) Mathf.RoundToInt((float) (wieviel / (double) this.maxhp * (double) num)) < (float) -num)
    {
      Rect pixelInset = this.healthbar.GetComponent<GUITexture>().pixelInset;
      pixelInset.width = (float) -num;
      this.healthbar.GetComponent<GUITexture>().pixelInset = pixelInset;
    }
    else
    {
      float width = this.healthbar.GetComponent<GUITexture>().pixelInset.width - (float) Mathf.RoundToInt((float) (wieviel / (double) this.maxhp * (double) num));
      Rect pixelInset = this.healthbar.GetComponent<GUITexture>().pixelInset;
      pixelInset.width = width;
      this.healthbar.GetComponent<GUITexture>().pixelInset = pixelInset;
    }
  }

  public virtual bool isserverposition() => (double) this.transform.eulerAngles.y > 180.0;
}
