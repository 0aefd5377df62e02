/*
 * Queues a message at start, then another every two seconds after a first wait of four seconds.
 */
using UnityEngine;

public class MessageBoxV2Test : MonoBehaviour
{
    private float timer = 4;
    void Start()
    {
        MessageBoxV2.AddMessage("aaaa",3);
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if (timer<0)
        {
            MessageBoxV2.AddMessage("你好啊", 3);
            timer = 2;
        }
    }
}
