/*
 * Keeps the loaded save data in a static field so it survives scene loads.
 */
using UnityEngine;

public class GameSession : MonoBehaviour
{
    public static GameSaveData loadedGameData;
}
