/*
 * Asset holding a list of Item assets, creatable from the editor's BagManager menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "NewRepository", menuName = "BagManager/NewRepository")]
public class Repository : ScriptableObject
{
    public List<Item> itemList = new List<Item>();
}
