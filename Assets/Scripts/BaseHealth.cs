/*
 * Counts hits on a base and pays 2 Money into PlayerPrefs for each hit: a client earns for a base
 * right of zero, a server for one left of zero, and offline play credits Money left of zero and
 * cpumoney right of zero.
 */
using UnityEngine;

public class basis : MonoBehaviour
{

    public int damagee;

    // Use this for initialization
    void Start()
    {
        damagee = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public virtual void damage(double wieviel)
    {
        // The fraction is dropped after adding, so damage(1.5) from 0 leaves 1.
        damagee = (int)(damagee + wieviel);
        if (transform.position.x > 0 && Network.isClient)
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 2);
        else if (transform.position.x < 0 && Network.isServer)
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 2);
        else
        {
            if (!Network.isClient && !Network.isServer && transform.position.x < 0)
            {
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 2);
                return;
            }
            if (!Network.isClient && !Network.isServer && transform.position.x > 0)
                PlayerPrefs.SetInt("cpumoney", PlayerPrefs.GetInt("cpumoney") + 2);
        }
    }
}
