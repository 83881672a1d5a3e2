/*
 * Each frame places this object at three quarters of the x of the object in ll, then pulls x back
 * to about ±5.9925 if it strays past ±5.9915.
 */
using System;
using UnityEngine;

[Serializable]
public class cloud : MonoBehaviour
{
	public GameObject ll;

	public virtual  void  Start (){}

	public virtual  void  Update (){
		Vector3 position = transform.position;
		position.x = ll.transform.position.x * 3 / 4;
		transform.position = position;
		
		// Example: ll at x 8 gives 6, which is above 5.9915, so x becomes 5.9925.
		if(transform.position.x > 5.9915f)
		 {
			position = transform.position;
			position.x = 5.9925f;
			transform.position = position;		
		}
		
		if(transform.position.x < -5.9915f)
		{
			position = transform.position;
			position.x = - 5.9925f;
			transform.position = position;		
		}
	
	}

	public virtual  void  Main (){}
}
