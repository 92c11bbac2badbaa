/*
 * On click, mirrors this bubble's own row, then runs the base click.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SwapBubble : Bubble
{
    public override void PuzzleClick()
    {

        if (gridManager != null)
        {
            List<Bubble> rowList = new List<Bubble>();


            for (int i = 0; i < gridManager.xCount; i++)
            {
                // This uses Unity's object truth test, so a destroyed bubble counts as empty and
                // is stored as null.
                if (gridManager.GridArray[i, yAddress])
                {
                    rowList.Add(gridManager.GridArray[i, yAddress]);

                }
                else
                {
                    rowList.Add(null);
                }
            }


            for (int i = 0; i < rowList.Count; i++)
            {
                // With xCount 5, column 0 takes the old column 4 and column 2 keeps its bubble.
                // The rowList snapshot is what lets the row be overwritten in place.
                gridManager.GridArray[i, yAddress] = rowList[rowList.Count - 1 - i];
                if (gridManager.GridArray[i, yAddress] != null)
                {
                    gridManager.GridArray[i, yAddress].xAddress = i;
                }

            }


        }

        base.PuzzleClick();
    }


}
