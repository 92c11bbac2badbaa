using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Clears its own column from its row upward, then flies off the top and pops.
/// </summary>
public class SuperManicBubble : Bubble
{
    public override void PuzzleClick()
    {

        PlayPopSound();

        dontPlayPopSound = true;

        // Reported before the column clear, while this bubble is still at its own address.
        gridManager.GotClickPopped(this);

        gridManager.dropHeightOffsets[xAddress]++;

        float delay = 0;
        Bubble bubble;
        // Starts at yAddress, so the first cell is this bubble's own; GotClickPopped has already
        // emptied it, so PopDie is not called on it here.
        for (int i = yAddress; i < gridManager.yCount; i++)
        {


            bubble = gridManager.GridArray[xAddress, i];

            //then check if its not null
            if (bubble != null)
            {
                // The cell is emptied through the bubble's own address before PopDie.
                gridManager.GridArray[bubble.xAddress, bubble.yAddress] = null;
                bubble.dontPlayPopSound = true;
                bubble.PopDie();
                // Sounds are staggered 0.05 s per row; empty rows still add to the delay, so gaps
                // leave pauses.
                StartCoroutine(PlaySoundsDelayed(delay));


            }
            delay += 0.05F;

        }


        

        // One row past the last valid index, so the move goes off the board.
        yAddress = gridManager.yCount;
        moveSpeed = 0.8F;
        UpdatePosition();
        popAfterMove = true;


        // The base click is skipped, so the pop is counted here.
        levelManager.IncrementPopCount();
    }


    public IEnumerator PlaySoundsDelayed(float delay)
    {
        yield return new WaitForSeconds(delay);
        AudioController.Play("pop");
    }
}
