/*
 * Loops pairs of animations forever, picked by the game object's name. Each branch plays one clip,
 * waits for its length, then plays the next. Names other than the four handled here play nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class upgradeanimal : MonoBehaviour
{


    void Start()
    {
        // The coroutine never ends on its own, so it runs until the object is disabled or
        // destroyed.
        StartCoroutine(animate());
    }
    // Update is called once per frame
    void Update()
    {

    }

   public IEnumerator animate()
    {
       
        while (true)
        {
            if (gameObject.name == "ram")
            {

                // Both clips run at speed 1.2, so the waits divide each length by 1.2 to match the
                // faster playback.
                GetComponent<Animation>()["ram_run_stop"].speed = 1.2f;
                GetComponent<Animation>()["ram_charging"].speed = 1.2f;
                GetComponent<Animation>().Play("ram_charging");
                yield return new WaitForSeconds(GetComponent<Animation>()["ram_charging"].length / 1.2f);
                GetComponent<Animation>().Play("ram_run_stop");
                yield return new WaitForSeconds(GetComponent<Animation>()["ram_run_stop"].length / 1.2f);

            }

            if (gameObject.name == "frankie")
            {



                GetComponent<Animation>().Play("Frankie_Kick");
                yield return new WaitForSeconds(GetComponent<Animation>()["Frankie_Kick"].length);
                GetComponent<Animation>().Play("Frankie_TailWhip");
                yield return new WaitForSeconds(GetComponent<Animation>()["Frankie_TailWhip"].length);

            }

            if (gameObject.name == "momo")
            {
                GetComponent<Animation>().Play("Momo_TailWhip");
                yield return new WaitForSeconds(GetComponent<Animation>()["Momo_TailWhip"].length);
                GetComponent<Animation>().Play("Momo_Throw1");
                yield return new WaitForSeconds(GetComponent<Animation>()["Momo_Throw1"].length);

            }


            if (gameObject.name == "sheep")
            {
                GetComponent<Animation>().Play("sheepcute_getkicked");
                // Each wait is half a second shorter than the clip, so Play is called again before
                // the clip finishes.
                yield return new WaitForSeconds(GetComponent<Animation>()["sheepcute_getkicked"].length-0.5f);
                GetComponent<Animation>().Play("sheepcute_getkicked");
                yield return new WaitForSeconds(GetComponent<Animation>()["sheepcute_getkicked"].length-0.5f);

            }

            // Without this yield, an object whose name matches no branch would loop without ever
            // returning and freeze the frame.
            yield return null;



        }
    }




}
