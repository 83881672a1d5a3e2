/*
 * Each frame, once the object named "Main Camera" is at exactly z 8.8, moves this object to z
 * -1.16.
 */
using System;
using UnityEngine;

[Serializable]
public class höhleposition2 : MonoBehaviour
{
	

	public virtual  void  Update (){

	if(GameObject.Find("Main Camera").transform.position.z == 8.8f)
	{
		Vector3 position = transform.position;
		position.z = -1.16f;
		transform.position = position;
		
	}
	
	}

	public virtual  void  Main (){}
}
