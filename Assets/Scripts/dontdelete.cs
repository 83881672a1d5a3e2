/*
 * Keeps this object alive across scene loads and caps the frame rate at 40.
 */
using System;
using UnityEngine;

[Serializable]
public class dontdelete : MonoBehaviour
{

	public virtual  void  Awake (){
		DontDestroyOnLoad (gameObject);
		Application.targetFrameRate = 40;
	}

	public virtual  void  Main (){}
}
