/*
 * Serializable name-and-weight pair that the weight panel fills a deck list with.
 */
using System;

[Serializable]
public class Card
{
    public string cardName;
    public float weight;
}
