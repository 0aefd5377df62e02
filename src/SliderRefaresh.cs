using UnityEngine;
using UnityEngine.UI;
public class SliderRefaresh : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        gameObject.GetComponentInChildren<Text>().text = gameObject.GetComponent<Slider>().value.ToString();
    }
}
