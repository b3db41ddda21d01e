using UnityEngine;
using UnityEngine.UI;

public class LocalizationText : MonoBehaviour
{
    public string key = " ";
    // Start is called before the first frame update
    void Start()
    {
        // An unknown key leaves the Text null, which shows as empty.
        GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(key);

    }
}
