using System;
using UnityEngine;

[Serializable]
public class ground : MonoBehaviour
{

	public virtual  void  Start (){
		if(Network.isClient)
		{
			int c = 0;
			Vector3 angles = transform.eulerAngles;
			angles.y = c;
			transform.eulerAngles = angles;
			float a = 0.7f;
			Vector3 position = transform.position;
			position.z = a;
			transform.position = position;
		}
	
	}

	public virtual  void  Main (){}
}
