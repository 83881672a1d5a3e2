/*
 * Flies a bird unit across the field; when it passes the opposing base's edge it hits that base
 * four times and destroys itself two seconds later. Yaw below 180 sends it toward the left base at
 * x -10, and above 180 toward the right base at x 10. On spawn it takes 35 from enemymoney, except
 * on a server left of zero or a client right of zero.
 */
using UnityEngine;
using System.Collections;

public class bird : MonoBehaviour
{
    public AudioClip punch1, punch2, punch3, punch4,eagle;
    public bool done;
    // Use this for initialization
    void Start()
    {
        GetComponent<AudioSource>().PlayOneShot(eagle);
        if (Network.isServer && transform.position.x < 0 || Network.isClient && transform.position.x > 0)
            return;
        PlayerPrefs.SetInt("enemymoney", PlayerPrefs.GetInt("enemymoney") - 35);
    }

    // Update is called once per frame
    void Update()
    {
        // A new coroutine starts every frame and each moves the bird one step; done stops repeat
        // hits while a two-second wait runs.
        StartCoroutine(walk());
    }

    public virtual IEnumerator walk()
    {
        GetComponent<Animation>().Play("Bird_Flying");
        if (transform.eulerAngles.y < 180)
        {
            // Translate works in local space, so this moves the bird backward along its facing at
            // 8 units per second.
            transform.Translate(Vector3.forward * Time.deltaTime * -8);
            if (transform.position.x <= -10 && !done)
            {
                // Four calls make four damage points and four money awards, since damage pays for
                // each call.
                GameObject.Find("linksbasis").GetComponent<basis>().damage(1);
                GameObject.Find("linksbasis").GetComponent<basis>().damage(1);
                GameObject.Find("linksbasis").GetComponent<basis>().damage(1);
                GameObject.Find("linksbasis").GetComponent<basis>().damage(1);
                // The integer Range leaves out its upper bound, so this gives 1 to 4.
                int sound = Random.Range(1, 5);
                if (sound == 1)
                    GetComponent<AudioSource>().PlayOneShot(punch1);
                else if (sound == 2)
                    GetComponent<AudioSource>().PlayOneShot(punch2);
                else if (sound == 3)
                    GetComponent<AudioSource>().PlayOneShot(punch3);
                else if (sound == 4)
                    GetComponent<AudioSource>().PlayOneShot(punch4);
                done = true;
                yield return new WaitForSeconds(2);
                Destroy(gameObject);
            }

        }
        // A yaw of exactly 180 matches neither branch, so the bird does not move.
        if (transform.eulerAngles.y > 180)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * -8);
            if (transform.position.x >= 10 && !done)
            {
                GameObject.Find("rechtsbasis").GetComponent<basis>().damage(1);
                GameObject.Find("rechtsbasis").GetComponent<basis>().damage(1);
                GameObject.Find("rechtsbasis").GetComponent<basis>().damage(1);
                GameObject.Find("rechtsbasis").GetComponent<basis>().damage(1);
                int sound = Random.Range(1, 5);
                if (sound == 1)
                    GetComponent<AudioSource>().PlayOneShot(punch1);
                else if (sound == 2)
                    GetComponent<AudioSource>().PlayOneShot(punch2);
                else if (sound == 3)
                    GetComponent<AudioSource>().PlayOneShot(punch3);
                else if (sound == 4)
                    GetComponent<AudioSource>().PlayOneShot(punch4);
                done = true;
                yield return new WaitForSeconds(2);
                Destroy(gameObject);
            }
        }
    }
}
