using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Prefixes the prefab's own text with the sender name once.
/// </summary>
public class ChatRoomMessage : MonoBehaviour
{
    public string senderName;
    [SerializeField] Text text;
    [SerializeField] Image Emoji;

    
    // Start is called before the first frame update
    void Start()
    {
        // Reads the prefab text, so "Heal me" from "Ann" becomes "Ann : Heal me".
        text.text = senderName + " : " + text.text;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
