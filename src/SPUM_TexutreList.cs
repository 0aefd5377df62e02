/*
 * A component that holds an editable list of sprites and has no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;

public class SPUM_TexutreList : MonoBehaviour
{
    public List<Sprite> _spriteList = new List<Sprite>();
}
