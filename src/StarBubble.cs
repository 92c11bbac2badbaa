using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StarBubble : Bubble
{
    public override void PuzzleClick()
    {
        if (gridManager != null)
        {
            // Bumps this column's drop-height offset before the base pop.
            gridManager.dropHeightOffsets[xAddress]++;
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
                        if (bubble != this)
                        {
                            // Existing stars, this one included, are left unchanged.
                            if (bubble.nameID != "star")
                            {
                                // Seeds transmuteID with "star" so the loop runs at least once,
                                // rerolling until the random ID isn't a star.
                                bubble.transmuteID = "star";
                                while (bubble.transmuteID == "star")
                                {
                                    bubble.transmuteID = bubble.RandomBubbleID();
                                }

                                bubble.Transmute();
                            }
                        }
                    }
                }
            }



        }

        base.PuzzleClick();
    }
}
