/// <summary>
/// Sets this object's UI Text to the string saved under "name" at startup.
/// </summary>
[System.Serializable]
public class yourname : UnityEngine.MonoBehaviour
{
    public void Start()
    {
        GetComponent<UnityEngine.UI.Text>().text = UnityEngine.PlayerPrefs.GetString("name");
    }
}
