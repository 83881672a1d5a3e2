/*
 * Once at start, writes "Level " plus the stored level into leveltext, then sizes levelbar to exp
 * percent of the screen width.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

[Serializable]
public class showlevel : MonoBehaviour
{
	public GameObject leveltext;
	public GameObject levelbar;

	public virtual  void  Start (){

		leveltext.GetComponent<UnityEngine.UI.Text>().text = "Level " + PlayerPrefs.GetFloat("level");

		// This uses integer math: a 1280 width with exp 50 gives 640, and any fraction is dropped.
		int exp =  Screen.width * PlayerPrefs.GetInt("exp") / 100;
		Rect inset = levelbar.GetComponent<UnityEngine.GUITexture>().pixelInset;
		inset.width = exp ;
		levelbar.GetComponent<UnityEngine.GUITexture>().pixelInset = inset;
	
	}

	public virtual  void  Main (){}
}
