/*
 * On start, plays one of two clips, chosen at random, through this object's AudioSource.
 */
using System;
using UnityEngine;

[Serializable]
public class moneysound : MonoBehaviour
{
	public AudioClip punch1;
	public AudioClip punch2;

	public virtual  void  Start (){
		
		// The integer Range excludes its maximum, so this yields 1 or 2.
		int speechsound = UnityEngine.Random.Range(1,3);
		if (speechsound == 1)        
		{
			GetComponent<AudioSource>().PlayOneShot(punch1);
		}
		else if (speechsound == 2)        
		{
			GetComponent<AudioSource>().PlayOneShot(punch2);
		}
	
	}

	public virtual  void  Main (){}
}
