/*
 * Each frame sets this object's x to the target's viewport x, which is 0 at the left screen edge
 * and 1 at the right.
 */
using System;
using UnityEngine;

[Serializable]
public class guihealth : MonoBehaviour
{
	public Transform target;
	public virtual  void  Update (){
		Vector3 position = transform.position;
		position.x = Camera.main.WorldToViewportPoint(target.position).x;
		transform.position = position;
	}


	public virtual  void  Main (){}
}
