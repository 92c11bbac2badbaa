/*
 * On click, asks the grid to drop a bread bubble in this bubble's own column and in each
 * neighbouring column that exists, then runs the base click.
 */
using UnityEngine;
using UnityEngine.UI;

public class PastaBubble : Bubble
{
    public override void PuzzleClick()
    {
        //this bubble should spawn bread, so we'll do that here
        if (gridManager != null)
        {
            if (xAddress > 0)
            {
                Bubble breadBubble = gridManager.DropBubbleAtPosition("bread", xAddress - 1);
            }

            if (xAddress < gridManager.xCount - 1)
            {
                Bubble breadBubble = gridManager.DropBubbleAtPosition("bread", xAddress + 1);
            }


            // The centre drop needs no bound check because the bubble's own column always exists.
            Bubble breadBubbleMid = gridManager.DropBubbleAtPosition("bread", xAddress);

        }

        base.PuzzleClick();
    }
}
