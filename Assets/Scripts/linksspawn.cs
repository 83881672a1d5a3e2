/*
 * Keeps the PlayerPrefs float "links" current. It starts at -18; while any of the four named
 * clones exists, it is set 1.5 left of the nearest Animal once that Animal is past x -18, and to
 * -19.5 otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class linksspawn : MonoBehaviour
{

	public virtual  void  Start (){
		 
		PlayerPrefs.SetFloat("links",-18);
	
	}

	public virtual  void  Update (){
		if(GameObject.Find("Ram(Clone)") != null||GameObject.Find("Frankie(Clone)") != null||GameObject.Find("Momo(Clone)") != null||GameObject.Find("Sheep(Clone)") != null)
		{
			// Example: a nearest Animal at x -20 stores -21.5, while one at x -10 stores -19.5.
			if(!(GetClosestObject("Animal").transform.position.x >= -18))
			{
			PlayerPrefs.SetFloat("links",GetClosestObject("Animal").transform.position.x - 1.5f);
			}
			else
			{
			 PlayerPrefs.SetFloat("links",-19.5f);	
			}
		}

	
	}

	/// <summary>
	/// Scans every object with the tag; &lt;= lets a later object win a tie, and the result is null
	/// when nothing has the tag.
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
