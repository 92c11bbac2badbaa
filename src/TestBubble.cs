/*
 * On click, turns each existing left and right neighbour in the same row into an ID picked at
 * random from specialBubbles, then runs the base click. Each side is drawn separately, so the two
 * neighbours can get different IDs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TestBubble : Bubble
{
    public string[] specialBubbles;

    public override void PuzzleClick()
    {
        if (gridManager != null)
        {
            if (xAddress > 0)
            {

                Bubble leftBubble = gridManager.GridArray[xAddress - 1, yAddress];
                if (leftBubble != null)
                {
                    // Random.Range with int bounds excludes the upper bound, so index falls in
                    // 0..Length-1. A three-entry array yields 0, 1 or 2.
                    int index = UnityEngine.Random.Range(0, specialBubbles.Length);
                    leftBubble.transmuteID = specialBubbles[index];
                    leftBubble.Transmute();
                }
            }

            //then right
            if (xAddress < gridManager.xCount - 1)
            {
                Bubble rightBubble = gridManager.GridArray[xAddress + 1, yAddress];
                if (rightBubble != null)
                {
                    int index = UnityEngine.Random.Range(0, specialBubbles.Length);
                    rightBubble.transmuteID = specialBubbles[index];
                    rightBubble.Transmute();
                }
            }

        }

        base.PuzzleClick();
    }
}
