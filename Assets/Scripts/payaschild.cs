/*
 * On start, moves this object under the object named "Canvas" and resets its local scale to 1 on
 * every axis.
 */
using System;
using UnityEngine;

[Serializable]
public class payaschild : MonoBehaviour
{

	public virtual  void  Start (){
		transform.parent = GameObject.Find("Canvas").transform;
		// Setting parent keeps the world scale and changes the local scale, so it is reset here.
		Vector3 scale = transform.localScale;
     	scale.x = 1;
		transform.localScale = scale;
		scale = transform.localScale;
     	scale.y = 1;
		transform.localScale = scale;
		scale = transform.localScale;
     	scale.z = 1;
		transform.localScale = scale;
	}

	public virtual  void  Main (){}
}
