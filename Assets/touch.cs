/*
 * Drags a Rigidbody object sideways with the first touch and flings it on release, keeping its x
 * within about ±8 world units. Update records the touch start and the object's start x, then moves
 * the object by the finger's horizontal offset divided by 100. The check coroutine keeps
 * refreshing the fling reference sample, and endtouch turns that sample into an x velocity.
 * Clients mirror the drag and fling direction compared with non-clients.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class touch : MonoBehaviour
{
    /// <summary>
    /// Time.time of the fling reference sample; set at touch start and refreshed by check.
    /// </summary>
    public float time;
    /// <summary>
    /// Screen x of that reference sample, paired with time.
    /// </summary>
    public float position;
    /// <summary>
    /// True while no check coroutine is pending, so at most one runs at a time.
    /// </summary>
    public bool checkable;
    /// <summary>
    /// Screen x and y of the touch start, rounded to pixels.
    /// </summary>
    public int premove;
    public int premovehoehe;
    /// <summary>
    /// Object x at touch start, the base the drag offset is added to.
    /// </summary>
    public double pospremove;
    public virtual void Start()
    {
        checkable = true;
    }

    public virtual void Update()
    {
        // setze position auf den rand fester wert springt
        if (transform.position.x > 8 || transform.position.x < -8) // rand ist erreicht
        {
            // Zeroing x velocity at the border keeps a fling from carrying the object further out
            // after it is put back.
            Vector3 velocity = GetComponent<Rigidbody>().velocity;
            velocity.x = 0;
            GetComponent<Rigidbody>().velocity = velocity;
        }
        if (transform.position.x > 8) // am rechten rand
        {
            Vector3 pos = transform.position;
            // 7.99 rather than 8 puts the object just inside, so the border test no longer fires
            // next frame.
            pos.x = 7.99f;
            transform.position = pos;
        }
        else if (transform.position.x < -8) // am linken rand
        {
            Vector3 pos = transform.position;
            pos.x = -7.99f;
            transform.position = pos;
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                premove = Mathf.RoundToInt(Input.GetTouch(0).position.x);
                premovehoehe = Mathf.RoundToInt(Input.GetTouch(0).position.y);
                pospremove = transform.position.x;
                time = Time.time;
                position = Input.GetTouch(0).position.x;
            }
            // Only touches that began above Screen.height/3.5 drag the object; on a 1000 pixel
            // high screen that is above about 286 pixels from the bottom, since touch y counts
            // upwards.
            if (premovehoehe > Screen.height * 1 / 3.5f)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)
                {
                    if (checkable == true)
                    {
                        checkable = false;
                        StartCoroutine_Auto(check());
                    }

                    if (Network.isClient == true)
                    {
                        // Offset is (start x minus current x)/100; with start 500 and finger at
                        // 300 it is 2, so a client moves to pospremove - 2 and a non-client to
                        // pospremove + 2. A target outside ±8 is not applied; the object is only
                        // pulled back if it already sits beyond the border.
                        if (pospremove - (premove - Input.GetTouch(0).position.x) / 100 < 8 && pospremove - (premove - Input.GetTouch(0).position.x) / 100 > -8)
                        {
                            double target = pospremove - (premove - Input.GetTouch(0).position.x) / 100;
                            Vector3 pos = transform.position;
                            pos.x = (float)target;
                            transform.position = pos;
                        }
                        else
                        {
                            if (transform.position.x > 8) // am rechten rand
                            {
                                Vector3 pos = transform.position;
                                pos.x = 7.99f;
                                transform.position = pos;
                            }
                            else if (transform.position.x < -8) // am linken rand
                            {
                                Vector3 pos = transform.position;
                                pos.x = -7.99f;
                                transform.position = pos;
                            }
                        }
                    }
                    else
                    {
                        if (pospremove + (premove - Input.GetTouch(0).position.x) / 100 < 8 && pospremove + (premove - Input.GetTouch(0).position.x) / 100 > -8)
                        {
                            double target = pospremove + (premove - Input.GetTouch(0).position.x) / 100;
                            Vector3 pos = transform.position;
                            pos.x = (float)target;
                            transform.position = pos;
                        }
                        else
                        {
                            if (transform.position.x > 8) // am rechten rand
                            {
                                Vector3 pos = transform.position;
                                pos.x = 7.99f;
                                transform.position = pos;
                            }
                            else if (transform.position.x < -8) // am linken rand
                            {
                                Vector3 pos = transform.position;
                                pos.x = -7.99f;
                                transform.position = pos;
                            }
                        }
                    }
                }
                // touch ends
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                if (transform.position.x <= 8) if (transform.position.x >= -8)
                endtouch();
            }
            else if (Input.GetTouch(0).position.y > Screen.height * 1 / 3.5f)
            {
                // A touch that began low but has slid above the threshold is rebased here, while
                // pospremove still holds the object x from the original touch start.
                premovehoehe = (int)Input.GetTouch(0).position.y;
                premove = (int)Input.GetTouch(0).position.x;
            }
        }
    }

    /// <summary>
    /// Runs when the touch ends inside ±8; speed is the screen x distance from the reference sample
    /// over the seconds since it, divided by 100. With position 400, end 200 and 0.5 s elapsed, a
    /// non-client gets 4 and a client -4.
    /// </summary>
    public virtual void endtouch()
    {
        if (Network.isClient == true)
        {
            float speed = (-(position - Input.GetTouch(0).position.x) / (Time.time - time)) / 100;
            Vector3 velocity = GetComponent<Rigidbody>().velocity;
            velocity.x = speed;
            GetComponent<Rigidbody>().velocity = velocity;
        }
        else
        {
            float speed = ((position - Input.GetTouch(0).position.x) / (Time.time - time)) / 100;
            Vector3 velocity = GetComponent<Rigidbody>().velocity;
            velocity.x = speed;
            GetComponent<Rigidbody>().velocity = velocity;
        }
    }

    public virtual System.Collections.IEnumerator check()
    {
        // After 0.01 s the reference sample moves to the current touch only if the finger moved
        // less than 8 pixels either way, so a fling is measured from where movement was last slow;
        // no movement at all leaves it unchanged.
        float help = Input.GetTouch(0).position.x;
        yield return new WaitForSeconds(0.01f);
        if (Input.touchCount > 0)
        if (help > Input.GetTouch(0).position.x)
            {
            if (help - 8 < Input.GetTouch(0).position.x)
            {
                position = Input.GetTouch(0).position.x;
                time = Time.time;
            }
        }
        else if (help < Input.GetTouch(0).position.x)
        if (help + 8 > Input.GetTouch(0).position.x)
        {
            position = Input.GetTouch(0).position.x;
            time = Time.time;
        }
        // Reset even when the touch has gone, so the next drag frame can start another check.
        checkable = true;
    }
}
