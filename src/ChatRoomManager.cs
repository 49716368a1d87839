using UnityEngine;


/// <summary>
/// Spawns one chat line prefab under ContentParent per call.
/// </summary>
public class ChatRoomManager : MonoBehaviour
{
    [SerializeField] private Transform ContentParent;

    [Space]
    [SerializeField] private GameObject HealMeFirstPrefabs;
    [SerializeField] private GameObject UseYourSkills;
    [SerializeField] private GameObject Noob;
    [SerializeField] private GameObject SlowHand;
    [SerializeField] private GameObject HealTheWrongGuy;
    [SerializeField] private GameObject RecoverStun;
    [SerializeField] private GameObject AssBurning;
    [SerializeField] private GameObject HealMeFirstPrefabs7;
    [SerializeField] private GameObject HealMeFirstPrefabs8;
    [SerializeField] private GameObject HealMeFirstPrefabs9;
    // Start is called before the first frame update
    void Start()
    {        
    }


    /// <summary>
    /// Each case instantiates its own prefab and sets the sender before the message's Start runs,
    /// so the name is in place when the text is built.
    /// </summary>
    public void CreateChatMessage(string senderName, ChatRoomMessageType type)
    {
        // Types without a case here create nothing and raise no error.
        switch (type)
        {
            case ChatRoomMessageType.HealMeFirst:
                // A null prefab field makes Instantiate throw, so every field used below must be
                // assigned in the inspector.
                GameObject go = Instantiate(HealMeFirstPrefabs, ContentParent);
                ChatRoomMessage msg = go.GetComponent<ChatRoomMessage>();
                msg.senderName = senderName;
                break;
            case ChatRoomMessageType.UseYourSkills:
                GameObject go1 = Instantiate(UseYourSkills, ContentParent);
                ChatRoomMessage msg1 = go1.GetComponent<ChatRoomMessage>();
                msg1.senderName = senderName;
                break;
            case ChatRoomMessageType.Noob:
                GameObject go2 = Instantiate(Noob, ContentParent);
                ChatRoomMessage msg2 = go2.GetComponent<ChatRoomMessage>();
                msg2.senderName = senderName;
                break;
            case ChatRoomMessageType.SlowHand:
                GameObject go3 = Instantiate(SlowHand, ContentParent);
                ChatRoomMessage msg3 = go3.GetComponent<ChatRoomMessage>();
                msg3.senderName = senderName;
                break;
            case ChatRoomMessageType.HealTheWrongGuy:
                GameObject go4 = Instantiate(HealTheWrongGuy, ContentParent);
                ChatRoomMessage msg4 = go4.GetComponent<ChatRoomMessage>();
                msg4.senderName = senderName;
                break;
            case ChatRoomMessageType.RecoverStun:
                GameObject go5 = Instantiate(RecoverStun, ContentParent);
                ChatRoomMessage msg5 = go5.GetComponent<ChatRoomMessage>();
                msg5.senderName = senderName;
                break;
            // The last handled type; the three HealMeFirstPrefabs7 to 9 fields are never
            // instantiated here.
            case ChatRoomMessageType.AssBurning:
                GameObject go6 = Instantiate(AssBurning, ContentParent);
                ChatRoomMessage msg6 = go6.GetComponent<ChatRoomMessage>();
                msg6.senderName = senderName;
                break;
        }
    }


}
