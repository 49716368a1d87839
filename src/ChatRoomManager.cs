/*
 * Spawns canned chat messages under a content parent, choosing the prefab by message type and
 * stamping the sender's name on it.
 */
using UnityEngine;


public class ChatRoomManager : MonoBehaviour
{
    /// <summary>
    /// New messages become children of this transform, in creation order.
    /// </summary>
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
    /// The name is set right after Instantiate, before the new message's Start runs, so Start sees
    /// it when it builds the displayed line.
    /// </summary>
    public void CreateChatMessage(string senderName, ChatRoomMessageType type)
    {
        // Each case maps one ChatRoomMessageType to one prefab field; a type with no case creates
        // nothing.
        switch (type)
        {
            // For example, HealMeFirst from "Tank" clones HealMeFirstPrefabs, whose text then
            // reads "Tank : " followed by its own text.
            case ChatRoomMessageType.HealMeFirst:
                Instantiate(HealMeFirstPrefabs, ContentParent).GetComponent<ChatRoomMessage>().senderName = senderName;
                break;
            case ChatRoomMessageType.UseYourSkills:
                Instantiate(UseYourSkills, ContentParent).GetComponent<ChatRoomMessage>().senderName = senderName;
                break;
            case ChatRoomMessageType.Noob:
                Instantiate(Noob, ContentParent).GetComponent<ChatRoomMessage>().senderName = senderName;
                break;
            case ChatRoomMessageType.SlowHand:
                Instantiate(SlowHand, ContentParent).GetComponent<ChatRoomMessage>().senderName = senderName;
                break;
            case ChatRoomMessageType.HealTheWrongGuy:
                Instantiate(HealTheWrongGuy, ContentParent).GetComponent<ChatRoomMessage>().senderName = senderName;
                break;
            case ChatRoomMessageType.RecoverStun:
                Instantiate(RecoverStun, ContentParent).GetComponent<ChatRoomMessage>().senderName = senderName;
                break;
            case ChatRoomMessageType.AssBurning:
                Instantiate(AssBurning, ContentParent).GetComponent<ChatRoomMessage>().senderName = senderName;
                break;
        }
    }


}
