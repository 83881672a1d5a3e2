/*
 * Shows a fixed notice at once, then after two seconds shrinks it over time steps and destroys the
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class textremove3 : MonoBehaviour {


    public int time;

    void Start()
    {
       

        StartCoroutine(removee());

        GetComponent<Text>().text = "Your Enemy left, KI will take on" ;


    }

    void Update()
    {

    }

    public IEnumerator removee()
    {
        yield return new WaitForSeconds(2);


        while (time > 1)
        {
            // Integer division makes each cut smaller as time falls, until the last step at time 2
            // halves the size.
            gameObject.GetComponent<Text>().fontSize = gameObject.GetComponent<Text>().fontSize - gameObject.GetComponent<Text>().fontSize / time;
            yield return new WaitForSeconds(.01f);
            time--;

        }

        Destroy(gameObject);

    }




}
