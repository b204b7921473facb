/*
 * Holds pending card weights and a draw power that UI sliders edit. Each slider callback only
 * copies its slider's value into a private field. Nothing reaches the deck or the brush until
 * confirmWeights runs, so moving sliders alone has no effect on the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardWeightPanel : MonoBehaviour
{

    public CardDeck card;
    public KingdomEditor brush;
    public InGameMenu inputState;

    public Slider leSlider;
    public Slider meSlider;
    public Slider seSlider;
    public Slider sSlider;
    public Slider ssSlider;
    public Slider nnSlider;
    public Slider uSlider;
    public Slider nlSlider;
    public Slider bcSlider;
    public Slider drawSlider;
    public Scrollbar scroll;


    /// <summary>
    /// Defaults used by confirmWeights for any slider that was never moved.
    /// </summary>
    float drawWeight = 4500f;
    float largeExpand = 4f;
    float mediumExpand = 4f;
    float smallExpand = 4f;
    float split = 2f;
    float smallSplit = 2f;
    float union = 1f;
    float newNation = 1f;
    float newLeader = 1f;
    float buildCastle = 1f;


    // Use this for initialization
    void Start()
    {
        // Scrollbar values run from 0 to 1, so this starts the panel at one end of its range.
        scroll.value = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void largeExpandSlider()
    {
        largeExpand = leSlider.value;
    }

    public void mediumExpandSlider()
    {
        mediumExpand = meSlider.value;
    }

    public void smallExpandSlider()
    {
        smallExpand = seSlider.value;
    }

    public void splitSlider()
    {
        split = sSlider.value;
    }

    public void smallSplitSlider()
    {
        smallSplit = ssSlider.value;
    }

    public void unionSlider()
    {
        union = uSlider.value;
    }

    public void newNationSlider()
    {
        newNation = nnSlider.value;
    }

    public void newLeaderSlider()
    {
        newLeader = nlSlider.value;
    }

    public void buildCastleSlider()
    {
        buildCastle = bcSlider.value;
    }

    public void drawingSlider()
    {
        drawWeight = drawSlider.value;
    }

    public void confirmWeights()
    {
        // Clearing first stops repeated confirms from stacking duplicate entries; the list ends
        // with exactly these nine cards.
        card.allCards.Clear();
        card.allCards.Add(new Card { cardName = "Army - Large Expand", weight = largeExpand });
        card.allCards.Add(new Card { cardName = "Army - Medium Expand", weight = mediumExpand });
        card.allCards.Add(new Card { cardName = "Army - Small Expand", weight = smallExpand });
        card.allCards.Add(new Card { cardName = "Army - Split", weight = split });
        card.allCards.Add(new Card { cardName = "Army - Small Split", weight = smallSplit });
        card.allCards.Add(new Card { cardName = "Army - Union", weight = union });
        card.allCards.Add(new Card { cardName = "New Nation", weight = newNation });
        card.allCards.Add(new Card { cardName = "New Leader", weight = newLeader });
        card.allCards.Add(new Card { cardName = "Build Castle", weight = buildCastle });

        // Both the maximum and the normal power take the same value, 4500 unless the draw slider
        // was used.
        brush.maxPower = drawWeight;
        brush.normalPower = drawWeight;

        inputState.hitEscape = false;
    }
}
