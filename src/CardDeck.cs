using System.Collections.Generic;
using UnityEngine;
using TMPro;
using GameText;

/// <summary>
/// The weighted deck: each turn draws a card, which sets the brush's power and routine, and founds
/// the nations that the New Nation card asks for. Cards are told apart by name.
/// </summary>
public class CardDeck : MonoBehaviour
{
    public List<Card> allCards = new List<Card>();
    public string cardName;
    public int turnCount;
    public bool nextTurn = true;
    public bool isUniting;
    public bool hasUnited;
    public bool isBuilt;
    public bool isCreated;

    public KingdomEditor brush;
    public KingdomMapController tileMan;
    public leaderNames leaders;
    public TMP_Text cardText;
    public GameObject nationPanel;
    public TMP_InputField nationNameInput;

    /// <summary>
    /// A new game opens on the New Nation card; a loaded game keeps the card it was saved with.
    /// </summary>
    void Start()
    {
        if (cardName == null)
        {
            cardName = StringTable.GetString24();
        }
        PlayCard();
    }

    /// <summary>
    /// Draws a card with chance weight / total, so a card of weight 0 is never drawn, sets the
    /// brush's power for it and puts it in play. An empty deck draws nothing.
    /// </summary>
    public void DrawCard()
    {
        float total = 0;
        for (int i = 0; i < allCards.Count; i++)
        {
            total += allCards[i].weight;
        }

        float roll = Random.Range(0f, total);
        Card picked = null;
        for (int i = 0; i < allCards.Count; i++)
        {
            if (allCards[i].weight > 0)
            {
                picked = allCards[i];
                roll -= allCards[i].weight;
                if (roll < 0)
                {
                    break;
                }
            }
        }

        if (picked == null)
        {
            return;
        }

        cardName = picked.cardName;
        turnCount++;
        nextTurn = false;
        hasUnited = false;
        isBuilt = false;
        isCreated = false;

        // Large Expand and Split get the full power, Medium Expand half, the small cards a quarter.
        brush.colorPower = 0;
        if (cardName == StringTable.GetString18() || cardName == StringTable.GetString21())
        {
            brush.colorPower = brush.normalPower;
        }
        if (cardName == StringTable.GetString19())
        {
            brush.colorPower = brush.normalPower / 2;
        }
        if (cardName == StringTable.GetString20() || cardName == StringTable.GetString22())
        {
            brush.colorPower = brush.normalPower / 4;
        }

        // A split conquers the nation last picked in the inspector.
        if (cardName == StringTable.GetString21() || cardName == StringTable.GetString22())
        {
            brush.splitNation = brush.pickedNation;
        }

        if (cardName == StringTable.GetString25())
        {
            brush.editLeaderButton();
            nextTurn = true;
        }

        PlayCard();
    }

    /// <summary>
    /// Puts cardName's card in play, also after a load: shows its name, starts the brush routine
    /// it needs, and shows the unite button and the nation-name panel while they are wanted.
    /// </summary>
    public void PlayCard()
    {
        cardText.text = cardName;
        if (brush.currCoroutine != null)
        {
            brush.StopCoroutine(brush.currCoroutine);
        }

        bool isExpand = cardName == StringTable.GetString18() || cardName == StringTable.GetString19() || cardName == StringTable.GetString20();
        bool isSplit = cardName == StringTable.GetString21() || cardName == StringTable.GetString22();

        if (isExpand && brush.colorPower > 0)
        {
            brush.currCoroutine = brush.StartCoroutine(brush.PaintRoutine());
        }
        else if (isSplit && brush.colorPower > 0)
        {
            brush.currCoroutine = brush.StartCoroutine(brush.ConquestRoutine());
        }
        else if (cardName == StringTable.GetString26() && !isBuilt)
        {
            brush.currCoroutine = brush.StartCoroutine(brush.EraseRoutine());
        }
        else
        {
            brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
        }

        isUniting = cardName == StringTable.GetString23() && !hasUnited;
        brush.uniteButton.SetActive(isUniting);
        nationPanel.SetActive(cardName == StringTable.GetString24() && !isCreated);
    }

    /// <summary>
    /// Founds a nation named from the field, with a random colour, a leader from the leader list,
    /// random traits and an origin of the same name and colour, and selects it on the brush.
    /// Kingdoms, leaders, traits and origins stay parallel lists by kingdom index.
    /// </summary>
    public void NewNation()
    {
        string[] leaderTraits = { "neutral", "mercenary", "warlord", "merchant", "politician" };
        string[] landTraits = { "sand", "grass", "water" };
        int index = tileMan.kingdomNames.Count;
        string nationName = nationNameInput.text;
        Color nationColor = new Color(Random.value, Random.value, Random.value);

        tileMan.kingdomNames.Add(nationName);
        tileMan.kingdomColors.Add(nationColor);
        tileMan.leaderNames.Add(leaders.leaderName[index % leaders.leaderName.Count]);
        tileMan.leaderTraits.Add(leaderTraits[Random.Range(0, leaderTraits.Length)]);
        tileMan.terrainTraits.Add(landTraits[Random.Range(0, landTraits.Length)]);
        tileMan.originNames.Add(nationName);
        tileMan.originColors.Add(nationColor);

        brush.selectedNation = index;
        brush.selectedOrigin = index;
        brush.pickedLeader = index;
        isCreated = true;
        nationPanel.SetActive(false);
        nationNameInput.text = null;
        nextTurn = true;
    }
}
