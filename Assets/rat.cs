/*
 * Each frame plays a run animation and moves the object along its local backward axis, destroying
 * it past x = 9 or -9; on spawn it may take 35 from the stored enemy money.
 */
using UnityEngine;

[System.Serializable]
public class rat : MonoBehaviour {

	// Use this for initialization
	public virtual void  Start (){
		// && binds tighter than ||, so the charge is skipped on the server at negative x or on a
		// client at positive x.
		if(Network.isServer && transform.position.x < 0 || Network.isClient && transform.position.x > 0) return; 
		PlayerPrefs.SetInt ("enemymoney",PlayerPrefs.GetInt ("enemymoney") - 35);
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		walk();
	}
	
	public virtual void  walk (){
		GetComponent<Animation>().Play("rat_run");
		// The facing sets which boundary applies; at exactly 180 degrees neither branch runs.
		if(transform.eulerAngles.y < 180){
			transform.Translate(Vector3.forward * Time.deltaTime * -5);
			if(transform.position.x < -9) Destroy(gameObject);
		}
		if(transform.eulerAngles.y > 180){
			transform.Translate(Vector3.forward * Time.deltaTime * -5);
			if(transform.position.x > 9) Destroy(gameObject);
		}
	}
	public virtual void Main (){
	}
}
