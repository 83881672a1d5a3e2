/*
 * Scales the font with screen height: grose 20 at a height of 1356 gives 40.
 */
using System;
using UnityEngine;

[Serializable]
public class textsize : MonoBehaviour
{
	public int grose;

	public virtual  void  Update (){
		GetComponent<GUIText>().fontSize = Mathf.RoundToInt(grose * Screen.height / 678f);
	}

	public virtual  void  Main (){}
}
