/*
 * Drives a thrown stone. On start it takes its damage from the nearest Animal when that is a Momo
 * clone, otherwise 10, and launches up at 5 and sideways at 1.7 according to its x tilt. Each
 * frame it checks whether it has passed x 9.8 or -9.8 in its direction of travel; if so, it calls
 * damage(1) on the nearest Basis, spawns the sound and bam objects and destroys itself. On a
 * collision it passes throwdamage to the damage method of the hit clone, chosen by name, then
 * spawns the effect and is destroyed.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class stone1 : MonoBehaviour
{
	/// <summary>
	/// Set in Start and passed to the hit animal's damage method.
	/// </summary>
	public int throwdamage;
	/// <summary>
	/// Spawned at each impact, 0.35 above the stone, on the side the camera is on.
	/// </summary>
	public GameObject bam;
	/// <summary>
	/// Spawned at the stone's position on each hit.
	/// </summary>
	public GameObject sound;

	public virtual  void  Start (){
	
		// This is the Animal nearest to the stone at the moment it spawns.
		if(GetClosestObject("Animal").name == "Momo(Clone)")
		{
			throwdamage = GetClosestObject("Animal").GetComponent<momo>().throwdamage;
		}
		else
		{
			throwdamage = 10;
		}
		StartCoroutine(spawn());
		// eulerAngles.x is reported from 0 to 360, so a tilt of -30 reads as 330 and sends the
		// stone left at -1.7.
		if(transform.eulerAngles.x > 180)
		{
			// velocity returns a copy, so each changed component has to be written back through
			// the property.
			Vector3 velocity = GetComponent<Rigidbody>().velocity;
			velocity.y = 5;
			GetComponent<Rigidbody>().velocity = velocity;
			
			velocity = GetComponent<Rigidbody>().velocity;
			velocity.x = -1.7f;
			GetComponent<Rigidbody>().velocity = velocity;
			
		}
		else
		{
			Vector3 velocity = GetComponent<Rigidbody>().velocity;
			velocity.y = 5;
			GetComponent<Rigidbody>().velocity = velocity;
			
			velocity = GetComponent<Rigidbody>().velocity;
			velocity.x = 1.7f;
			GetComponent<Rigidbody>().velocity = velocity;
		}
	}

	public virtual  void  Update (){
		// At the right edge, only a stone moving right, with an x tilt below 180, counts.
		if (transform.position.x > 9.8f) {
			if (transform.eulerAngles.x < 180) {
				GetClosestObject ("Basis").GetComponent<basis>().damage (1);
				Instantiate (sound, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler (0, 0, 0));
				// Destroy takes effect at the end of the frame, so the lines below still read this
				// transform.
				Destroy (gameObject);
				
				// With the camera at z below 0, the effect goes at z -2.09 turned 180 in yaw;
				// otherwise it goes at z 0.91 with yaw 0.
				if(GameObject.Find("Main Camera").transform.position.z < 0)
				{
					if(transform.eulerAngles.y > 180)
					{
						Instantiate (bam, new Vector3 (transform.position.x, transform.position.y + 0.35f, - 2.09f), Quaternion.Euler (- 30, 180, 0));
					}
					else
					{
						Instantiate (bam, new Vector3 (transform.position.x, transform.position.y + 0.35f, - 2.09f), Quaternion.Euler (- 30, 180, 0));
					}
				}
				else
				{
					if(transform.eulerAngles.y > 180)
					{
						Instantiate (bam, new Vector3 (transform.position.x, transform.position.y + 0.35f, 0.91f), Quaternion.Euler (- 30, 0, 0));
					}
					else
					{
						Instantiate (bam, new Vector3 (transform.position.x, transform.position.y + 0.35f, 0.91f), Quaternion.Euler (- 30, 0, 0));
					}
				}
			}
		} else {
			// The mirror case: past x -9.8 with an x tilt above 180, which covers the leftward
			// stones.
			if(! (transform.position.x >= -9.8f))            
				if (transform.eulerAngles.x > 180) {
					GetClosestObject ("Basis").GetComponent<basis>().damage (1);
					Instantiate (sound, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler (0, 0, 0));
					Destroy (gameObject);
					
					if(GameObject.Find("Main Camera").transform.position.z < 0)
					{
						if(transform.eulerAngles.y > 180)
						{
							Instantiate (bam, new Vector3 (transform.position.x, transform.position.y + 0.35f, - 2.09f), Quaternion.Euler (- 30, 180, 0));
						}
						else
						{
							Instantiate (bam, new Vector3 (transform.position.x, transform.position.y + 0.35f, - 2.09f), Quaternion.Euler (- 30, 180, 0));
						}
					}
					else
					{
						if(transform.eulerAngles.y > 180)
						{
							Instantiate (bam, new Vector3 (transform.position.x, transform.position.y + 0.35f, 0.91f), Quaternion.Euler (- 30, 0, 0));
						}
						else
						{
							Instantiate (bam, new Vector3 (transform.position.x, transform.position.y + 0.35f, 0.91f), Quaternion.Euler (- 30, 0, 0));
						}
					}
				}

		}
	
	}

	/// <summary>
	/// The clone name decides which component's damage method receives throwdamage; any other
	/// object takes no damage.
	/// </summary>
	public virtual  void  OnCollisionEnter ( Collision collision  ){
		if(collision.gameObject.name == "Ram(Clone)")
		{
			collision.gameObject.GetComponent<ram>().damage(throwdamage);
			Instantiate(sound, new Vector3 (transform.position.x,transform.position.y,transform.position.z),Quaternion.Euler(0,0,0));
			Destroy(gameObject);
		}
		else if(collision.gameObject.name == "Frankie(Clone)")
		{
			collision.gameObject.GetComponent<frankie>().damage(throwdamage);
			Instantiate(sound, new Vector3 (transform.position.x,transform.position.y,transform.position.z),Quaternion.Euler(0,0,0));
			Destroy(gameObject);
		}
		else if(collision.gameObject.name == "Momo(Clone)")
		{
			collision.gameObject.GetComponent<momo>().damage(throwdamage);
			Instantiate(sound, new Vector3 (transform.position.x,transform.position.y,transform.position.z),Quaternion.Euler(0,0,0));
			Destroy(gameObject);
		}
		else if(collision.gameObject.name == "Sheep(Clone)")
		{
			collision.gameObject.GetComponent<sheep>().damage(throwdamage);
			Instantiate(sound, new Vector3 (transform.position.x,transform.position.y,transform.position.z),Quaternion.Euler(0,0,0));
			Destroy(gameObject);
		}

		// This effect spawns on every collision, after whichever damage branch ran.
		if(GameObject.Find("Main Camera").transform.position.z < 0){
			if(transform.eulerAngles.y > 180){
				Instantiate (bam, new Vector3 (transform.position.x, transform.position.y + 0.35f, - 2.09f), Quaternion.Euler (- 30, 180, 0));
				}
			else{
				Instantiate (bam, new Vector3 (transform.position.x, transform.position.y + 0.35f, - 2.09f), Quaternion.Euler (- 30, 180, 0));
				}
			}
		else {
			if(transform.eulerAngles.y > 180){
				Instantiate (bam, new Vector3 (transform.position.x, transform.position.y + 0.35f, 0.91f), Quaternion.Euler (- 30, 0, 0));
				}
			else{
				Instantiate (bam, new Vector3 (transform.position.x, transform.position.y + 0.35f, 0.91f), Quaternion.Euler (- 30, 0, 0));
				}
			}

		Destroy(gameObject);
		
	}

	/// <summary>
	/// After one second the collider stops being a trigger, so from then on contacts raise
	/// OnCollisionEnter instead of passing through.
	/// </summary>
	public virtual  IEnumerator spawn (){
		  yield return new WaitForSeconds(1);
		  GetComponent<Collider>().isTrigger = false;
		  
	}

	/// <summary>
	/// Scans every tagged object by its distance from this stone; a tie goes to the later object,
	/// and no tagged object yields null.
	/// </summary>
	public virtual  GameObject  GetClosestObject ( string tag  ){
		GameObject[] objects = GameObject.FindGameObjectsWithTag(tag);
		
		GameObject closest = null;
		
		// Iterate through them and find the closest one
		foreach (GameObject obj in objects) {
			if (!closest)
			closest = obj;
			if (Vector3.Distance (transform.position, obj.transform.position)
			    <= Vector3.Distance (transform.position, closest.transform.position))
			closest = obj;
		}
		return closest;
	}

	public virtual  void  Main (){}
}
