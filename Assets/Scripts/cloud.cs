using System;
using UnityEngine;

[Serializable]
public class cloud : MonoBehaviour
{
	public GameObject ll;

	public virtual  void  Start (){}

	public virtual  void  Update (){
		float a = ll.transform.position.x * 3 / 4;
		Vector3 position = transform.position;
		position.x = a;
		transform.position = position;
		
		if(transform.position.x > 5.9915f)
		 {
			float c = 5.9925f;
			position = transform.position;
			position.x = c;
			transform.position = position;		
		}
		
		if(transform.position.x < -5.9915f)
		{
			float b = - 5.9925f;
			position = transform.position;
			position.x = b;
			transform.position = position;		
		}
	
	}

	public virtual  void  Main (){}
}
