using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One saved game as SaveService writes it to JSON and LoadGameData reads it back.
/// </summary>
[Serializable]
public class GameSaveData
{
    public List<TileSaveData> tiles = new List<TileSaveData>();
    public List<Card> cards = new List<Card>();
    public List<Forts> forts = new List<Forts>();
    public List<KingdomSaveData> kingdoms = new List<KingdomSaveData>();
    public List<LeaderSaveData> leaders = new List<LeaderSaveData>();
    public List<OriginSaveData> origins = new List<OriginSaveData>();
    public string cardName;
    public bool isCreated;
    public float colorPower;
    public float maxPower;
    public float normalPower;
    public int selectedNation;
    public int selectedOrigin;
    public int pickedLeader;
    public int splitNation;
    public bool hasUnited;
    public bool isBuilt;
    public List<Vector3Int> fortLocations = new List<Vector3Int>();
    public bool nextTurn;
    public int turns;
    public string map;
}

/// <summary>
/// A cell's TileData with the cell it belongs to.
/// </summary>
[Serializable]
public class TileSaveData : TileData
{
    public Vector3Int position;
}

/// <summary>
/// A kingdom's name and colour, at its kingdom index.
/// </summary>
[Serializable]
public class KingdomSaveData
{
    public string kingdomName;
    public Color kingdomColor;
}

/// <summary>
/// A kingdom's leader with the leader's trait and land trait, at its kingdom index.
/// </summary>
[Serializable]
public class LeaderSaveData
{
    public string leaderName;
    public string trait;
    public string terrain;
}

/// <summary>
/// An origin's name and colour, at its origin index.
/// </summary>
[Serializable]
public class OriginSaveData
{
    public string originName;
    public Color originColor;
}
