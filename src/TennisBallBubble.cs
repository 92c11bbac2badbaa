using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TennisBallBubble : Bubble
{
    public override void PuzzleClick()
    {
        if (gridManager != null)
        {
            //At the end of a pop, we want to queue a new empty tennis ball bubble
            //First, we grab a random position to throw the bubble out of the screen at
            int randomTarget = UnityEngine.Random.Range(0, gridManager.xCount);

            //No Throws are allowed to the same column!
            while (randomTarget == xAddress)
            {
                randomTarget = UnityEngine.Random.Range(0, gridManager.xCount);
            }

            //Then we queue the ball to spawn
            gridManager.DropBubbleAtPosition("tennis_ball", randomTarget);
        }

        base.PuzzleClick();
    }
}
