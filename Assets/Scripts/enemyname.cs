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
			((Text)GetComponent(typeof(Text))).text = ("offline");		
		}

		else((Text)GetComponent(typeof(Text))).text = (PlayerPrefs.GetString("enemy"));
	}

	public virtual  void  Update (){

		if(PlayerPrefs.GetInt("enemyleft") == 1)
		{
		((Text)GetComponent(typeof(Text))).text = ("offline");	
		}
	
	}

	public virtual  void  Main (){}
}
