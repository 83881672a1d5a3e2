/*
 * Shows the text set in textt, then over time steps shrinks the font and slides the label down
 * before destroying the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class textremove : MonoBehaviour {


    public string textt;
    public int time;

    void Start()
    {
        GetComponent<Text>().text = textt;
        StartCoroutine(removee());

    }
    void Update()
    {

    }

    public IEnumerator removee()
    {



        // Each step subtracts fontSize/time with integer division; for example, size 30 and time 3
        // give 20, then 10, and the loop stops at time 1.
        while (time > 1)
        {
            gameObject.GetComponent<Text>().fontSize = gameObject.GetComponent<Text>().fontSize - gameObject.GetComponent<Text>().fontSize / time;
            Vector3 pos = transform.position;
            pos.y = pos.y - 0.006f * Screen.height;
            transform.position = pos;
            yield return new WaitForSeconds(.01f);
            time--;

        }

        Destroy(gameObject);

    }




}
