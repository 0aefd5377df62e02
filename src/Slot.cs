/*
 * UI slot holding an item together with the image and text that display it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slot : MonoBehaviour
{
    public Item slotitem;
    public Image slotImage;
    public Text slotNum;
}
