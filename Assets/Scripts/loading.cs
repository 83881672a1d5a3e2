/*
 * Animates "searching" in this Text with one to five dots, 0.3 s per step. Each pass starts the
 * next coroutine before it ends, so only one runs at a time, and the 1.5 s cycle repeats while the
 * object stays active.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;


[Serializable]
public class loading : MonoBehaviour
{

	public virtual  void  Start (){Kawass();}

	public virtual  IEnumerator Kawas (){ 

	GetComponent<Text>().text = "searching.";
	yield return new WaitForSeconds(0.3f);
	GetComponent<Text>().text = "searching..";
	yield return new WaitForSeconds(0.3f);
	GetComponent<Text>().text = "searching...";
	yield return new WaitForSeconds(0.3f);
	GetComponent<Text>().text = "searching....";
	yield return new WaitForSeconds(0.3f);
	GetComponent<Text>().text = "searching.....";
	yield return new WaitForSeconds(0.3f);
	
	Kawass();
	
	}

 	public virtual  void Kawass (){StartCoroutine(Kawas());}

	public virtual  void  Main (){}
}
