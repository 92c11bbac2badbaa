using UnityEngine;
using UnityEngine.UI;

/** @file PanBubble.cs
 * This is our class for the Pan Bubble, when clicked, any Chickens on the same column as it will become Cooked Chickens and
 * any unhatched Eggs on the same column as it will become Eggs.
 */
public class PanBubble : Bubble
{
    public override void PuzzleClick()
    {
        if(gridManager != null)
        {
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
                        // Skips itself, compared by uniqueInstanceID rather than by reference.
                        if (bubble.uniqueInstanceID != uniqueInstanceID)
                        {
                            if (bubble.xAddress == xAddress)
                            {
                                // Exact nameID string match; any other type in the column is left
                                // alone.
                                if (bubble.nameID == "unhatched_egg")
                                {
                                    bubble.transmuteID = "egg";
                                    bubble.Transmute();
                                }
                                else if (bubble.nameID == "chicken")
                                {
                                    bubble.transmuteID = "cooked_chicken";
                                    bubble.Transmute();
                                }
                            }

                        }
                    }
                }
            }
        }

        // Runs even when gridManager is null, so the pan still pops.
        base.PuzzleClick();
    }
}
