/*
 * Runs in the match scene. On start it sends this player's name and the damage and health of four
 * animals to the other peer, which stores them as enemy values in PlayerPrefs. When either side
 * leaves it sets enemyleft and, unless timeScale is exactly 0.001, shows the heleft object and
 * switches the main camera from cameraa to cameraoffline.
 */
using UnityEngine;
 
public class onlineingame : MonoBehaviour {
	
	public GameObject heleft;

	string nname;


	int e;
	int f;
	int a;
	int b;
	int c;
	int d;
	int g;
	int h;

	void Start ()
	{
		nname=PlayerPrefs.GetString("name");
		e=PlayerPrefs.GetInt("ramdamage"); f=PlayerPrefs.GetInt("ramhealth"); a=PlayerPrefs.GetInt("frankiedamage"); b=PlayerPrefs.GetInt("frankiehealth"); c=PlayerPrefs.GetInt("momodamage"); d=PlayerPrefs.GetInt("momohealth"); g=PlayerPrefs.GetInt("sheepdamage"); h=PlayerPrefs.GetInt("sheephealth");
		 // Arguments go frankie, momo, ram, sheep, each as damage then health. senddname maps them
		 // by position to enemyfp/fh, mp/mh, rp/rh and sp/sh, so the two lists must keep the same
		 // order.
		 GetComponent<NetworkView>().RPC("senddname", RPCMode.Others, PlayerPrefs.GetString("name"),PlayerPrefs.GetInt("frankiedamage"),PlayerPrefs.GetInt("frankiehealth"),PlayerPrefs.GetInt("momodamage"),PlayerPrefs.GetInt("momohealth") ,PlayerPrefs.GetInt("ramdamage"),PlayerPrefs.GetInt("ramhealth"),PlayerPrefs.GetInt("sheepdamage"),PlayerPrefs.GetInt("sheephealth"));
	 PlayerPrefs.SetInt("enemymoney",50);
		
}

	void Update ()
	{
		
	}

	/// <summary>
	/// The host reacts to its client leaving by marking the match as abandoned and shutting its
	/// server down. The heleft object is placed at 50% of screen width and 82% of screen height.
	/// </summary>
	void OnPlayerDisconnected()
	{	if(Time.timeScale!=0.001f)
		{Instantiate (heleft, new Vector3 (Screen.width*0.5f, Screen.height*0.82f, 0), Quaternion.Euler(0,0,0));
		GameObject.Find("Main Camera").GetComponent<cameraa>().enabled=false; GameObject.Find("Main Camera").GetComponent<cameraoffline>().enabled=true;}
		PlayerPrefs.SetInt ("enemyleft", 1);      
		
		Network.Disconnect();
	
		
	}
	/// <summary>
	/// The client reacts the same way, but heleft goes at a fixed position and Disconnect is not
	/// called, since this callback follows the loss of the connection.
	/// </summary>
	void OnDisconnectedFromServer()
	{if(Time.timeScale!=0.001f)
		{Instantiate (heleft, new Vector3 (602f, 556, 0), Quaternion.Euler(0,0,0));
		GameObject.Find("Main Camera").GetComponent<cameraa>().enabled=false; GameObject.Find("Main Camera").GetComponent<cameraoffline>().enabled=true;}
		PlayerPrefs.SetInt ("enemyleft", 1);      
		
	}
	
	 
	
	

	
	[RPC]
	void senddname (string nname, int a, int b, int c, int d,int e,int f,int g,int h)
	{
		PlayerPrefs.SetString("enemy",nname);
		PlayerPrefs.SetInt("enemyfp",a);
		PlayerPrefs.SetInt("enemyfh",b);
		PlayerPrefs.SetInt("enemymp",c);
		PlayerPrefs.SetInt("enemymh",d);
		PlayerPrefs.SetInt("enemyrp",e);
		PlayerPrefs.SetInt("enemyrh",f);
		PlayerPrefs.SetInt("enemysp",g);
		PlayerPrefs.SetInt("enemysh",h);
		
	}
	
}
