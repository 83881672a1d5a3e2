using System;
using UnityEngine;

[Serializable]
public class guihealth : MonoBehaviour
{
	public Transform target;
	public virtual  void  Update (){
		float a = Camera.main.WorldToViewportPoint(target.position).x;
		Vector3 position = transform.position;
		position.x = a;
		transform.position = position;
	}


	public virtual  void  Main (){}
}
