using System;
using UnityEngine;

[Serializable]
public class höhleposition : MonoBehaviour
{

	public virtual  void  Update (){
	
	if(GameObject.Find("Main Camera").transform.position.z == 8.8f)
	{
		float a = 2.4f;
		Vector3 position = transform.position;
		position.z = a;
		transform.position = position;
	}
	
	}

	public virtual  void  Main (){}
}
