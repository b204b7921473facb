using System;
using UnityEngine;

/// <summary>
/// A named city; location is the marker's world position, so a load places it directly.
/// </summary>
[Serializable]
public class Forts
{
    public Vector3 location;
    public string name;
}
