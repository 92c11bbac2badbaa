/*
 * On click, turns the bubble at yAddress + 1 in the same column into a pill, provided that cell is
 * inside the grid and occupied, then runs the base click.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PillBubble : Bubble
{
    public override void PuzzleClick()
    {
        if (gridManager != null)
        {
            if (yAddress + 1 < gridManager.GridArray.GetLength(1) && gridManager.GridArray[xAddress, yAddress + 1] != null)
            {
                gridManager.GridArray[xAddress, yAddress + 1].transmuteID = "pill";
                gridManager.GridArray[xAddress, yAddress + 1].Transmute();
            }
        }

        base.PuzzleClick();
    }
}
