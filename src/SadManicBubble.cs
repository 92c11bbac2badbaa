using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Swaps the level's wave lists, unless drmeepLevel is set, then transmutes every other bubble on
/// the board.
/// </summary>
public class SadManicBubble : Bubble
{
    /// <summary>
    /// Replaces both the current and main wave lists on click.
    /// </summary>
    public List<GameObject> targetWaveList;

    public override void PuzzleClick()
    {
        if (!levelManager.drmeepLevel)
        {
            // Both lists point to the same List instance after this.
            levelManager.currentWaveList = targetWaveList;
            levelManager.mainWaveList = targetWaveList;
        }

        Bubble bubble;

        Bubble[,] objs = gridManager.GridArray;


        //we get the length of the different dimensions, note dim should stay the same as we won't be adding or removing boards
        //so we store it in a local since it's faster than calling a function each itr
        int GA0 = objs.GetLength(0);
        int GA1 = objs.GetLength(1);

        //used for iterating through the grid
        for (int i = 0; i < GA0; i++)
        {
            for (int j = 0; j < GA1; j++)
            {
                bubble = objs[i, j];

                //then check if its not null
                if (bubble != null)
                {
                    if (bubble.uniqueInstanceID != uniqueInstanceID)
                    {
                        // Clears each bubble's dontTransmute flag so the Transmute call is not
                        // suppressed.
                        bubble.dontTransmute = false;
                        bubble.Transmute();
                    }

                }
            }
        }

        base.PuzzleClick();
    }

    /// <summary>
    /// The grandchild sprite is hidden after the base death runs.
    /// </summary>
    public override void PopDie()
    {
        base.PopDie();

        // Assumes a child with a grandchild holding a SpriteRenderer; a missing one throws here.
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
    }

    public override void FadeToDieQuick()
    {
        // The fade starts before the base fade so both layers fade together.
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().DOFade(0, 0.1F);
        base.FadeToDieQuick();
    }

    public override void DeadShake()
    {
        base.DeadShake();
        // Darkens the extra sprite layer over 0.6 s to match the dead colour.
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().DOColor(deadColor, 0.6F);
    }
}
