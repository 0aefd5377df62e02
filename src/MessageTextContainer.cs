/*
 * Eases each child of this object toward its own slot in a column below it, with slot i sitting i
 * times space units lower.
 */
using UnityEngine;

public class MessageTextContainer : MonoBehaviour
{
    public float space = 50;

    void Update()
    {
        var childrenCount = transform.childCount;
        for (int i = 0;i<childrenCount;i++)
        {
            var child = transform.GetChild(i);
            child.position = Vector3.Lerp(child.position,
                transform.position + new Vector3(0, -(i * space), 0), 0.1f);
        }
    }
}
