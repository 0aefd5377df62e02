/*
 * Shows on-screen messages: each one is a copy of a Text prefab put under the message container,
 * which eases it into place, and is destroyed after its seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxV2 : MonoBehaviour
{
    private static MessageBoxV2 instance;
    public Text messagePrefab;
    public MessageTextContainer messageContainer;

    void Awake()
    {
        instance = this;
    }

    public static void AddMessage(string message, float seconds)
    {
        Text messageText = Instantiate(instance.messagePrefab, instance.messageContainer.transform);
        messageText.text = message;
        Destroy(messageText.gameObject, seconds);
    }
}
