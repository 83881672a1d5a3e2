/*
 * Matches a player with a random opponent of similar level through the Unity master server. The
 * search button requests the host list for a fixed type name. DoSomething then joins a one-player
 * host whose level is within two of the player's own, or else starts and registers its own
 * one-player server. Host names start with a two-character level followed by the player name. Both
 * sides set ishost and load basegame once connected.
 */
using UnityEngine;
using System.Collections;

public class online : MonoBehaviour
{
	
	private const string typeName = "Animalfight2340";
	
	private string gameName;
	
	
	private HostData[] hostList;
	
	public GameObject load;
	
	
	void Start()
	{
		PlayerPrefs.SetInt ("searching",0);
		PlayerPrefs.SetInt ("enemyleft", 0);
		MasterServer.UnregisterHost();
		// Pads the level to two characters so that DoSomething can read it back with
		// Substring(0,2). For example, level 7 and name Bob give 07Bob.
		if (PlayerPrefs.GetFloat("level")>=10) {
        gameName = PlayerPrefs.GetFloat("level")+PlayerPrefs.GetString("name");
		}
		else
		{
			gameName = "0"+PlayerPrefs.GetFloat("level")+PlayerPrefs.GetString("name");
		}
		if (Network.isClient || Network.isServer)
		{
			Network.Disconnect();
			MasterServer.UnregisterHost();
		}

	}
	
    void StartServer()
	{ 
		if(PlayerPrefs.GetString("name")==string.Empty)
		{PlayerPrefs.SetString("name",gameName);
		}
		Network.InitializeServer(1, 25000, !Network.HavePublicAddress());
		MasterServer.RegisterHost(typeName, gameName);
	}
	
	void OnServerInitialized()
	{
		Debug.Log("Server Initializied");
	}
	void OnGUI()
	{
		GUIStyle style = new GUIStyle("button");
		style.fontSize= Mathf.RoundToInt(30 * Screen.height / 632) ;

		if (!Network.isClient && !Network.isServer && PlayerPrefs.GetString("name") != string.Empty&&PlayerPrefs.GetString("name") != "Insert Multiplayername Here"&&PlayerPrefs.GetInt("searching")==0)
			if (GUI.Button(new Rect(Screen.width / 3, Screen.height / 2, Screen.width / 3,Screen.height/7), "Search Random Enemy",style))
			{PlayerPrefs.SetInt ("searching",1);
				Instantiate (load, new Vector3 (0.5f, 0.48f, 0), Quaternion.Euler (0, 0, 0));
				hostList = null;
				RefreshHostList ();
				StartCoroutine("DoSomething");
			}
	
   
	}
	IEnumerator DoSomething() { 
			while (hostList == null)
			yield return new WaitForSeconds(0.001f);
			Debug.Log (hostList.Length);
			// This player becomes a host instead if the list is empty, if the last host does not
			// have exactly one player, or if no host fits.
			if (hostList.Length > 0)
			if(hostList[hostList.Length-1].connectedPlayers==1)
			{
				bool joined = false;
				for (int i = 0; i < hostList.Length; i++)
				{	string enemylevell = hostList[i].gameName.Substring(0,2);
				Debug.Log (enemylevell);
				int enemylevel =	int.Parse(enemylevell);
						// The difference must be strictly between -3 and 3. At level 12, a host
						// named 10Ann (difference -2) is joined, but 09Bo (difference -3) is not.
						if (hostList[i].connectedPlayers == 1 &&enemylevel-PlayerPrefs.GetFloat("level")>-3&&enemylevel-PlayerPrefs.GetFloat("level")< 3)
						
						{ 

							JoinServer(hostList[i]);
							joined = true;
							// Drops the two level characters, so 10Ann is stored as the enemy name
							// Ann.
							PlayerPrefs.SetString("enemy",hostList[i].gameName.Substring(2,hostList[i].gameName.Length-2));
							i=hostList.Length;
							break;}
				}
				if (!joined)
				 StartServer ();
			}
			else
			 StartServer ();
			else
			StartServer ();
	}
	void JoinServer(HostData hostData)
	{
		Network.Connect(hostData);
	}


 
    void OnConnectedToServer()
    {
		Debug.Log(PlayerPrefs.GetString("name"));
		Debug.Log(PlayerPrefs.GetString("enemy"));
		PlayerPrefs.SetInt("ishost",0);
        Application.LoadLevel("basegame");

		
    }
 
    void RefreshHostList()
	{
		hostList = null;
		MasterServer.RequestHostList(typeName);
		Debug.Log ("Server gesucht");

	}
	 void OnMasterServerEvent(MasterServerEvent msEvent)
	{
		if (msEvent == MasterServerEvent.HostListReceived)
		{
			hostList = MasterServer.PollHostList();
		}
		Debug.Log (hostList); 
		
	}
	void OnPlayerConnected()
	{
		// Removes this now-full server from the master server list, so later searches do not find
		// it.
		MasterServer.UnregisterHost();
		Application.LoadLevel("basegame"); 
		PlayerPrefs.SetInt("ishost",1);

	}
	void OnPlayerDisconnected()
	{PlayerPrefs.SetInt ("enemyleft", 1); 

		Network.Disconnect();


	}
	void OnDisconnectedFromServer()
	{   

		
		PlayerPrefs.SetInt ("enemyleft", 1); 

	}

	[RPC]
	void sendname (string nname)
	{
		PlayerPrefs.SetString("enemy",nname);
	}

}
