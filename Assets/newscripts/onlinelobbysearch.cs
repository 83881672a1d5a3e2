/*
 * Pairs two friends by name through the Unity master server. Friend 1 registers a one-player
 * server under a fixed prefix plus its own name. Friend 2 types that name on the touch keyboard,
 * and when the keyboard closes, Update starts Join, which keeps fetching the host list until a
 * host with one connected player appears and connects to it. After connecting, both sides send
 * their names through sendname, set ishost and load basegame. The PlayerPrefs flag searching hides
 * the buttons during a search, and eingabe marks a keyboard entry that is still pending.
 */
using UnityEngine;
using System.Collections;
 
public class onlinefriedn : MonoBehaviour {

	string inputText; 
	
	private string typeName ;
	
	private string gameName;
	
	
	private HostData[] hostList;

	public GameObject load;
	
	void Start ()
	{PlayerPrefs.SetInt("eingabe",0);
		PlayerPrefs.SetInt ("searching",0);
		inputText = "Type Multiplayername Of Friend Here; Latest: "+PlayerPrefs.GetString("enemy");
		MasterServer.UnregisterHost();
		gameName = PlayerPrefs.GetString("name");
		
		if (Network.isClient || Network.isServer)
		{
			Network.Disconnect();
			MasterServer.UnregisterHost();
		}
	}
	TouchScreenKeyboard keyboard;
	void Update () {

		// While the keyboard is open, its text is copied each frame into inputText and newenemy.
		// This way newenemy holds the friend's name when Join later copies it into enemy.
		if (keyboard != null && keyboard.active) 
		{
			inputText = keyboard.text;
			PlayerPrefs.SetString("newenemy", keyboard.text);


		}

		// Runs once after the keyboard closes. Resetting eingabe stops Join from being started
		// again on the next frame.
		if (PlayerPrefs.GetInt("eingabe")==1&&keyboard != null&&!keyboard.active)
		{
			typeName ="Animalfight2340friend"+inputText;
			StartCoroutine("Join");
			PlayerPrefs.SetInt("eingabe",0);
		}

	}
	
    void StartServer()
	{ 
		// Allows one incoming connection on port 25000, and requests NAT punchthrough when the
		// machine has no public address.
		Network.InitializeServer(1, 25000, !Network.HavePublicAddress());
		MasterServer.RegisterHost("Animalfight2340friend"+PlayerPrefs.GetString("name"), PlayerPrefs.GetString("name")+" "+PlayerPrefs.GetFloat("level") );
	}
	
	void OnServerInitialized()
	{
		Debug.Log("Server Initializied");
	}
	void OnGUI()
	{GUIStyle style = new GUIStyle("button");
		// Scales a 30 pt font from a 632 px tall screen. The integer division happens first, so a
		// 1000 px screen gives 30000/632 = 47.
		style.fontSize= Mathf.RoundToInt(30 * Screen.height / 632) ;

		if (!Network.isClient && !Network.isServer && PlayerPrefs.GetString("name") != string.Empty&&PlayerPrefs.GetInt("searching")==0)
			if (GUI.Button(new Rect(Screen.width /3, Screen.height / 2, Screen.width / 3,Screen.height/7), "Friend 1 Clicks Here",style))
			{StartServer ();
				PlayerPrefs.SetInt ("searching",1);
				Instantiate (load, new Vector3 (0.5f, 0.48f, 0), Quaternion.Euler (0, 0, 0));
				
			}
		if (PlayerPrefs.GetString("name") != string.Empty&&PlayerPrefs.GetInt("searching")==0)
			if (GUI.Button(new Rect(Screen.width / 3, Screen.height / 2+(Screen.height/2-Screen.height*2/7), Screen.width / 3, Screen.height/7), "Friend 2 Clicks Here",style))
			{

				PlayerPrefs.SetInt ("searching",1);
				keyboard = TouchScreenKeyboard.Open (inputText);
				PlayerPrefs.SetInt("eingabe",1);


				if (keyboard.done || keyboard.wasCanceled)
			{
				RefreshHostList();
				StartCoroutine("Join");
			} }
	}

	IEnumerator Join()
	{Instantiate (load, new Vector3 (0.5f, 0.48f, 0), Quaternion.Euler (0, 0, 0));
		// Repeats until a connection exists or searching is cleared. Each pass nulls hostList,
		// requests a new list, then waits until OnMasterServerEvent fills it.
		while ((!Network.isClient && !Network.isServer) && PlayerPrefs.GetInt("searching")==1)
		{   RefreshHostList();
			while (hostList == null)
			yield return new WaitForSeconds(0.001f);
			Debug.Log (hostList.Length);
				// Joining goes ahead only when the last entry has exactly one player. The first
				// entry with one player is then used.
				if (hostList.Length > 0)
					if(hostList[hostList.Length-1].connectedPlayers==1)
					{
					
						for (int i = 0; i < hostList.Length; i++)
						{
							
							if (hostList[i].connectedPlayers == 1)
							{   
			
			PlayerPrefs.SetString("enemy",PlayerPrefs.GetString("newenemy"));
								JoinServer(hostList[i]);
								i=hostList.Length;
								break;}
						}
					}
			
			yield return new WaitForSeconds(0.001f);
		} 
	}
	void JoinServer(HostData hostData)
	{     
		Network.Connect(hostData);
	}
   

   
    void OnConnectedToServer()
    {
		Debug.Log(PlayerPrefs.GetString("name"));
		
		// Buffered RPCs are stored and also delivered to players that connect later.
		GetComponent<NetworkView>().RPC("sendname", RPCMode.OthersBuffered, PlayerPrefs.GetString("name"));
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
	}
	void OnPlayerConnected()
	{GetComponent<NetworkView>().RPC("sendname", RPCMode.OthersBuffered, PlayerPrefs.GetString("name"));
		Application.LoadLevel("basegame"); 
		PlayerPrefs.SetInt("ishost",1);
		
	}
	void OnPlayerDisconnected()
	{if(Time.timeScale!=0.001)
		{Time.timeScale = 0.0011f;}
		Network.Disconnect();

		
	}
	void OnDisconnectedFromServer()
	{   if(Time.timeScale!=0.001)
		{Time.timeScale = 0.0011f;}
		
		
	}
	
}
