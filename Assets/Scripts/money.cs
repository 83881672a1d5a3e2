/*
 * Each frame shows the PlayerPrefs integer "Money" in this Text; the + "" turns it into a string.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

[Serializable]
public class money : MonoBehaviour
{

	public virtual  void  Start (){}

	public virtual  void  Update (){
		GetComponent<Text>().text = (PlayerPrefs.GetInt("Money") + "");
	}

	public virtual  void  Main (){}
}
