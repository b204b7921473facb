/*
 * Holds the list of leader names. The constructor fills it with twelve StringTable entries in a
 * fixed order, and other code can pick names from leaderName by index.
 */
using UnityEngine;
using System.Collections.Generic;
using GameText;

[System.Serializable]
public class leaderNames : MonoBehaviour
{
    public List<string> leaderName;

    /// <summary>
    /// Runs when Unity creates the component, before serialized values are applied. A list saved in
    /// a scene or prefab can therefore replace this one.
    /// </summary>
    public leaderNames()
    {
        List<string> newList = new List<string>();

        newList.Add(StringTable.GetString69());
        newList.Add(StringTable.GetString51());
        newList.Add(StringTable.GetString52());
        newList.Add(StringTable.GetString55());
        newList.Add(StringTable.GetString53());
        newList.Add(StringTable.GetString65());
        newList.Add(StringTable.GetString57());
        newList.Add(StringTable.GetString121());
        newList.Add(StringTable.GetString54());
		newList.Add(StringTable.GetString871());
		newList.Add(StringTable.GetString872());

        newList.Add(StringTable.GetString486());

        // The field is assigned only after all twelve entries are added, so the list is complete
        // as soon as it is set.
        leaderName = newList;
    }
}
