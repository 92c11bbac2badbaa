using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/**@file ShoeBubble.cs
* this is our class for the shoe bubble, it makes the bubble move one to the right and pop the bubble there
*/
public class ShoeBubble : Bubble
{
    public override void PuzzleClick()
    {
        //we override this to make this bubble move one in the horizontal direction and pop the bubble next to it
        PlayPopSound();

        // The pop sound has already played, so the later pop must not play it again.
        dontPlayPopSound = true;

        if(xAddress < gridManager.xCount - 1)
        {
            // Reports the click-pop before moving, while this bubble still holds its old address.
            gridManager.GotClickPopped(this);
            Bubble rightBubble = gridManager.GridArray[xAddress + 1, yAddress];

            // Moves one column right; UpdatePosition tweens there at moveSpeed and popAfterMove
            // pops it on arrival.
            xAddress += 1;

            moveSpeed = 0.2F;

            UpdatePosition();

            popAfterMove = true;

            if (rightBubble != null)
            {
                rightBubble.PopDie();

            }

        }
        else
        {
            //if it cant move, reset and pop instead
            dontClickPop = false;
            // In the last column there is no cell to move into, so it pops where it stands.
            PopDie();
            gridManager.GotClickPopped(this);

        }

        // Counted once on both paths, because base.PuzzleClick is never called.
        levelManager.IncrementPopCount();
    }
}
