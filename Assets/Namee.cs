using UnityEngine;

[System.Serializable]
public class namee : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rebuilt every frame, so changes to saved name or enemy show at once.
		this.GetComponent<GUIText>().text = PlayerPrefs.GetString("name")+";;"+PlayerPrefs.GetString ("enemy");
	}
}
