/*
 * Each frame writes the integer stored under PlayerPrefs key "perks" into this GUIText.
 */
using System;
using UnityEngine;

[Serializable]
public class mainmperks : MonoBehaviour
{

	public virtual  void  Start (){}

	public virtual  void  Update (){
		GetComponent<GUIText>().text = (PlayerPrefs.GetInt("perks").ToString());
	
	}

	public virtual  void  Main (){}
}
