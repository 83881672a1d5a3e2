/*
 * Each frame, once the object named "Main Camera" is at exactly z 8.8, moves this object to z 2.4.
 */
using System;
using UnityEngine;

[Serializable]
public class höhleposition : MonoBehaviour
{

	public virtual  void  Update (){
	
	if(GameObject.Find("Main Camera").transform.position.z == 8.8f)
	{
		Vector3 position = transform.position;
		position.z = 2.4f;
		transform.position = position;
	}
	
	}

	public virtual  void  Main (){}
}
