using System;
using UnityEngine;

[Serializable]
public class payaschild : MonoBehaviour
{

	public virtual  void  Start (){
		transform.parent = GameObject.Find("Canvas").transform;
		 int xz = 1;
		Vector3 scale = transform.localScale;
     	scale.x = xz;
		transform.localScale = scale;
     	int a = 1;
		scale = transform.localScale;
     	scale.y = a;
		transform.localScale = scale;
     	int b = 1;
		scale = transform.localScale;
     	scale.z = b;
		transform.localScale = scale;
	}

	public virtual  void  Main (){}
}
