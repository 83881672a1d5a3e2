/*
 * On start, plays one of four clips at random, then destroys this object one second later, which
 * also stops any clip still playing.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class soundfuerstein : MonoBehaviour
{
	public AudioClip punch1;
	public AudioClip punch2;
	public AudioClip punch3;
	public AudioClip punch4;

	public virtual  void  Start (){
		
		// Range(1,5) yields 1 to 4, and the final else handles 4.
		int speechsound = UnityEngine.Random.Range(1,5);
		if (speechsound == 1)
		{
			GetComponent<AudioSource>().PlayOneShot(punch1);
		}
		else if (speechsound == 2)        
		{
			GetComponent<AudioSource>().PlayOneShot(punch2);
		}
		else if (speechsound == 3)        
		{
			GetComponent<AudioSource>().PlayOneShot(punch3);
		}

		else 
		{	
			GetComponent<AudioSource>().PlayOneShot(punch4);
		}

		StartCoroutine(Delete());
	}

	/// <summary>
	/// The one second wait leaves the clip time to play before the object is removed.
	/// </summary>
	public virtual  IEnumerator Delete (){
			yield return new WaitForSeconds(1);
			Destroy(gameObject);

	}

	public virtual  void  Main (){}
}
