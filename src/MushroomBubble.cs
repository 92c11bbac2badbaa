/*
 * On click, turns the bubbles directly left and right of this one, in the same row, into mushrooms
 * via Transmute. Empty and off-grid cells are skipped, and then the base click runs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MushroomBubble : Bubble
{
    public override void PuzzleClick()
    {
        // Column 0 has no left neighbour. Together with the right-hand check, this keeps the index
        // within 0..xCount-1.
        if (xAddress > 0)
        {

            Bubble leftBubble = gridManager.GridArray[xAddress - 1, yAddress];
            if (leftBubble != null)
            {
                leftBubble.transmuteID = "mushroom";
                leftBubble.Transmute();
            }
        }

        //then right
        if (xAddress < gridManager.xCount - 1)
        {

            Bubble rightBubble = gridManager.GridArray[xAddress + 1, yAddress];
            if (rightBubble != null)
            {
                rightBubble.transmuteID = "mushroom";
                rightBubble.Transmute();
            }
        }
        base.PuzzleClick();

    }
}
