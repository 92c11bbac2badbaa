using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Like the sad variant but always swaps the wave lists, with no level check.
/// </summary>
public class SwitchManicBubble : Bubble
{
    public List<GameObject> targetWaveList;

    public override void PuzzleClick()
    {
        // Both lists end up referring to targetWaveList itself.
        levelManager.currentWaveList = targetWaveList;
        levelManager.mainWaveList = targetWaveList;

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

    public override void PopDie()
    {
        base.PopDie();

        // Assumes a grandchild SpriteRenderer exists under this bubble.
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
    }

    public override void FadeToDieQuick()
    {
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().DOFade(0, 0.1F);
        base.FadeToDieQuick();
    }

    public override void DeadShake()
    {
        base.DeadShake();
        transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().DOColor(deadColor, 0.6F);
    }
}
