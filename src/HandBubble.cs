/*
 * A hand bubble that, on click, slides into its left neighbour cell and then its right one,
 * slapping whatever bubble it finds in each, before returning home and running the base click. All
 * the moves run in one DOTween sequence, so the callbacks fire in order: left, right, then finish.
 * The neighbour fields carry what was seen at click time into those callbacks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HandBubble : Bubble
{
    Bubble leftBubble;
    Bubble rightBubble;

    public override void PuzzleClick()
    {
        if (gridManager != null)
        {
            List<Bubble> bubblesToSend = new List<Bubble>();
            // Kills tweens already running on this transform so they don't move it at the same
            // time as the new sequence.
            DOTween.Kill(transform, false);

            Sequence clickAnimSequence = DOTween.Sequence();

            //Animate the hand to quickly move side-to-side before popping
            //Instantly flip the sprite when reaching the left
            transform.GetChild(0).GetComponent<SpriteRenderer>().flipX = true;

            //if space to left, try popping
            if (xAddress > 0)
            {
                //check if the space to the left exists, if it does, keep its bubble for the kill anim later
                if (gridManager.GridArray[xAddress - 1, yAddress] != null)
                {
                    leftBubble = gridManager.GridArray[xAddress - 1, yAddress];
                }
                // Each side step takes 0.1 s. A hand in column 0 skips this step and goes straight
                // to the right-hand move.
                clickAnimSequence.Append(transform.DOLocalMove(new Vector2(xAddress - 1, yAddress), 0.1F).OnComplete(new TweenCallback(KillLeftBubble)));
            }

            //then right
            if (xAddress < gridManager.xCount - 1)
            {
                if (gridManager.GridArray[xAddress + 1, yAddress] != null)
                {
                    rightBubble = gridManager.GridArray[xAddress + 1, yAddress];
                }
                clickAnimSequence.Append(transform.DOLocalMove(new Vector3(xAddress + 1, yAddress), 0.1F).OnComplete(new TweenCallback(KillRightBubble)));
            }

            // The return move is always appended, so FinishPop is reached even when both side
            // steps were skipped on a one-column grid.
            clickAnimSequence.Append(transform.DOLocalMove(new Vector2(xAddress, yAddress), 0.07F).OnComplete(new TweenCallback(FinishPop)));



            //this increment makes the bubble render over neighbors
            gridManager.dropHeightOffsets[xAddress]++;

        }
    }

    void KillLeftBubble()
    {
        // The stored reference only decides between slap and woosh. The pop itself acts on
        // whatever occupies the left cell when the callback fires.
        if (leftBubble != null)
        {
            gridManager.GridArray[xAddress - 1, yAddress].customSound = "slap";
            gridManager.GridArray[xAddress - 1, yAddress].PopDie();
            gridManager.GotClickPopped(gridManager.GridArray[xAddress - 1, yAddress]);
        }
        else
        {
            AudioController.Play("woosh");
        }

    }

    void KillRightBubble()
    {
        // The sprite was flipped for the left step and is turned back here as the hand heads
        // right.
        transform.GetChild(0).GetComponent<SpriteRenderer>().flipX = false;

        if (rightBubble != null)
        {
            gridManager.GridArray[xAddress + 1, yAddress].customSound = "slap";
            gridManager.GridArray[xAddress + 1, yAddress].PopDie();

            gridManager.GotClickPopped(gridManager.GridArray[xAddress + 1, yAddress]);
        }
        else
        {
            AudioController.Play("woosh");
        }
    }

    void FinishPop()
    {
        dontClickPop = false;
        dontPlayPopSound = true;
        // The base click runs only after the whole sequence has ended, so the hand's own pop comes
        // after both neighbour slaps.
        base.PuzzleClick();
    }
}
