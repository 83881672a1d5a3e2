/*
 * Once at start, and only on a network client, sets this object's yaw to 0 and its z to 0.7.
 */
using System;
using UnityEngine;

[Serializable]
public class ground : MonoBehaviour
{

	public virtual  void  Start (){
		if(Network.isClient)
		{
			Vector3 angles = transform.eulerAngles;
			angles.y = 0;
			transform.eulerAngles = angles;
			Vector3 position = transform.position;
			position.z = 0.7f;
			transform.position = position;
		}
	
	}

	public virtual  void  Main (){}
}
