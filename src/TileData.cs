using System;
using UnityEngine;

/// <summary>
/// What the map knows of one cell: owner, origin, leader, traits, terrain, colours, whether it
/// holds a city and whether a fort protects it. A class, so views and routines change entries in
/// place.
/// </summary>
[Serializable]
public class TileData
{
    public int kingdomIndex;
    public int originIndex;
    public int leaderIndex;
    public int traitIndex;
    public int terrainTraitIndex;
    public int terrainIndex;
    public Color tileColor;
    public Color originColor;
    public bool CityIndex;
    public bool isProtected;
}
