/*
 * Casts a ray from the mouse position against one canvas's graphics and returns the first UI
 * object hit, or null when nothing is under the pointer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// 发射射线检测鼠标指向的GameObject的名字
/// </summary>
public class RayCast : MonoBehaviour
{
    /// <summary>
    /// 返回鼠标指向的UI，注意：灰色挡板也算在内，因为canvas的graphicRayCast = true
    /// </summary>
    /// <param name="ThisCanvas">当前指向的画布</param>
    /// <returns>鼠标指向的GameObject</returns>
    public static GameObject getCurrentUI(Canvas ThisCanvas)
    {
        //点击事件
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        //设置点击位置到鼠标位置
        eventData.position = Input.mousePosition;
        //鼠标点位置需要射线检测的结果
        List<RaycastResult> raycastResults = new List<RaycastResult>();
        //Raycast函数射出一条射线（途中碰到的都会被记录进raycastResults），返回结果在raycastResults[0]
        ThisCanvas.GetComponent<GraphicRaycaster>().Raycast(eventData, raycastResults);
        // Needs a GraphicRaycaster on the canvas and a current EventSystem, and the first result
        // is the topmost graphic.
        if (raycastResults.Count != 0)
        {
            return raycastResults[0].gameObject;
        }
        return null;
    }
}
