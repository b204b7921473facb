/*
 * Component holding a list of kingdom names and a list of border colours.
 */
using UnityEngine;
using System.Collections.Generic;

public class KingdomData : MonoBehaviour
{
    public List<string> kingdoms;
    public List<Color> borders;
}
