/*
 * After one second, shows the string stored under PlayerPrefs key "enemy" in this Text, or
 * "offline" when there is no network session.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

[Serializable]
public class enemyname : MonoBehaviour
{

	public virtual  IEnumerator  Start (){
		yield return new WaitForSeconds(1);
		

		if(! Network.isClient && ! Network.isServer)
		{
			GetComponent<Text>().text = ("offline");		
		}

		else GetComponent<Text>().text = (PlayerPrefs.GetString("enemy"));
	}

	public virtual  void  Update (){

		// This check runs every frame, so an "enemyleft" value of 1 overrides whatever Start
		// wrote.
		if(PlayerPrefs.GetInt("enemyleft") == 1)
		{
		GetComponent<Text>().text = ("offline");	
		}
	
	}

	public virtual  void  Main (){}
}
