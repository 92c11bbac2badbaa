/*
 * A teeth bubble with a facing: nameID holds open or closed, with "_L" marking left-facing.
 * LateUpdate turns the bubble around once it reaches the far edge of its row and has stopped
 * tweening. Clicking open teeth chomps up to two cells ahead, moves the bubble into the last of
 * them, transmutes it, and scores what was eaten. Clicking closed teeth only shakes the bubble.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TeethBubble : Bubble
{
    /// <summary>
    /// This is set true in Start only for unsuffixed names; a bubble starting with an "_L" name
    /// keeps the default false and faces left. LateUpdate keeps the field in step with the name.
    /// </summary>
    private bool isFacingRight;

    private bool waitToTurn;

    public override void Start()
    {
        base.Start();

        if (nameID == "teeth_open" || nameID == "teeth_closed")
        {
            isFacingRight = true;
        }
    }

    public override void ReactToLevelTap()
    {
        base.ReactToLevelTap();

        // Only closed teeth are flagged to transmute on a level tap, and only after the base
        // reaction has run.
        if (nameID == "teeth_closed_L" || nameID == "teeth_closed")
        {
            transmuteOnLevelTap = true;
        }
    }

    public void LateUpdate()
    {
        if (gridManager != null && isFacingRight)
        {
            // Turning waits until the bubble sits in the last column and its transform has no
            // running tween, so the flip is never shown mid-slide.
            if (xAddress == gridManager.xCount - 1)
            {
                if (!DOTween.IsTweening(transform))
                {
                    if (nameID == "teeth_open")
                    {
                        // The bubble switches to the left-facing pair. transmuteID always holds
                        // the opposite open/closed state in the same facing, e.g. teeth_open pairs
                        // with teeth_closed_L.
                        nameID = "teeth_open_L";
                        transmuteID = "teeth_closed_L";
                    }
                    else if (nameID == "teeth_closed")
                    {
                        nameID = "teeth_closed_L";
                        transmuteID = "teeth_open_L";
                    }
                    AudioController.Play("woosh");
                    ClickShake(0.1F);
                    bubbleSprites[0].flipX = true;
                    isFacingRight = false;
                }
            }

        }

        else if (gridManager != null && !isFacingRight)
        {
            // This mirrors the branch above: a left-facing bubble that reaches column 0 turns to
            // face right.
            if (xAddress == 0)
            {
                if (!DOTween.IsTweening(transform))
                {
                    if (nameID == "teeth_open_L")
                    {
                        nameID = "teeth_open";
                        transmuteID = "teeth_closed";
                    }
                    else if (nameID == "teeth_closed_L")
                    {
                        nameID = "teeth_closed";
                        transmuteID = "teeth_open";
                    }
                    AudioController.Play("woosh");
                    ClickShake(0.1F);
                    bubbleSprites[0].flipX = false;
                    isFacingRight = true;
                }
            }
        }
    }

    public override void PuzzleClick()
    {
        if (gridManager.MatchCoroutine != null)
        {
            gridManager.StopCoroutine(gridManager.MatchCoroutine);
        }

        // Only open teeth chomp. Closed teeth fall to the else branch and just shake.
        if (nameID == "teeth_open" || nameID == "teeth_open_L")
        {
            gridManager.IncreaseAllDropHeightOffsets();

            List<Bubble> bubblesToSend = new List<Bubble>();

            if (isFacingRight)
            {
                Bubble bubble1 = null;
                Bubble bubble2 = null;

                int case_num = 0;
                // case_num is the number of cells ahead that exist. With xCount 6, x = 3 gives 2
                // (cells 4 and 5), x = 4 gives 1, and x = 5 gives 0, which has no switch case, so
                // nothing is eaten or moved.
                if (xAddress < gridManager.xCount - 2)
                {
                    case_num = 2;
                    bubble1 = gridManager.GridArray[xAddress + 1, yAddress];
                    bubble2 = gridManager.GridArray[xAddress + 2, yAddress];
                }
                else if (xAddress < gridManager.xCount - 1)
                {
                    case_num = 1;
                    bubble1 = gridManager.GridArray[xAddress + 1, yAddress];
                }
                else if (xAddress >= gridManager.xCount - 1)
                {
                    case_num = 0;
                }

                switch (case_num)
                {
                    case 1:
                        // The start cell is reported before xAddress changes, because afterwards
                        // xAddress would point at the target cell.
                        gridManager.GotClickPopped(this);
                        if (bubble1 != null)
                        {
                            bubblesToSend.Add(bubble1);
                            bubble1.customSound = string.Empty;
                            bubble1.PopDie();
                        }
                        xAddress += 1;
                        // The bubble claims its new cell, overwriting the reference to the
                        // neighbour it just popped.
                        gridManager.GridArray[xAddress, yAddress] = this;
                        break;
                    case 2:
                        gridManager.GotClickPopped(this);
                        if (bubble1 != null)
                        {
                            // Reports the cell next to the start cell, which the jaw passes over.
                            gridManager.GotClickPopped(xAddress + 1, yAddress);
                            bubblesToSend.Add(bubble1);
                            bubble1.customSound = string.Empty;
                            bubble1.PopDie();
                        }
                        if (bubble2 != null)
                        {
                            bubblesToSend.Add(bubble2);
                            bubble2.customSound = string.Empty;
                            bubble2.PopDie();
                        }
                        // The bubble lands two cells ahead, on the far victim's cell. The middle
                        // cell is reported above only when it held a bubble.
                        xAddress += 2;
                        gridManager.GridArray[xAddress, yAddress] = this;
                        break;
                }
            }

            if (!isFacingRight)
            {
                Bubble bubble1 = null;
                Bubble bubble2 = null;

                int case_num = 0;
                // When facing left, x of 2 or more gives 2 cells, x = 1 gives 1, and x = 0 gives
                // 0, so the bubble stays put.
                if (xAddress > 1)
                {
                    case_num = 2;
                    bubble1 = gridManager.GridArray[xAddress - 1, yAddress];
                    bubble2 = gridManager.GridArray[xAddress - 2, yAddress];
                }
                else if (xAddress > 0)
                {
                    case_num = 1;
                    bubble1 = gridManager.GridArray[xAddress - 1, yAddress];
                }
                else if (xAddress >= gridManager.xCount - 2)
                {
                    case_num = 0;
                }

                switch (case_num)
                {
                    case 1:
                        gridManager.GotClickPopped(this);
                        if (bubble1 != null)
                        {
                            bubblesToSend.Add(bubble1);
                            bubble1.customSound = string.Empty;
                            bubble1.PopDie();
                        }
                        xAddress -= 1;
                        gridManager.GridArray[xAddress, yAddress] = this;
                        break;
                    case 2:
                        gridManager.GotClickPopped(this);
                        if (bubble1 != null)
                        {
                            gridManager.GotClickPopped(xAddress - 1, yAddress);
                            bubblesToSend.Add(bubble1);
                            bubble1.customSound = string.Empty;
                            bubble1.PopDie();
                        }
                        if (bubble2 != null)
                        {
                            bubblesToSend.Add(bubble2);
                            bubble2.customSound = string.Empty;
                            bubble2.PopDie();
                        }
                        xAddress -= 2;
                        gridManager.GridArray[xAddress, yAddress] = this;
                        break;
                }
            }

            // These steps run for case 0 as well, so an open tooth at the edge still plays its
            // sound, transmutes and counts a pop without eating anything.
            AudioController.Play(customSound);
            moveSpeed = 0.4F;
            easeType = Ease.Flash;
            Transmute();
            SendBubblesToScore(bubblesToSend);
            levelManager.IncrementPopCount();
        }
        else
        {
            // The sound is played only if one is set, since customSound may be empty.
            ClickShake(0.1F);
            if (customSound != string.Empty)
            {
                AudioController.Play(customSound);
            }
        }
    }

    /// <summary>
    /// Counts the eaten bubbles per matchID. If the level has goal bubble scores, the tally goes to
    /// AddBubbleScore and that result is added to the score. Otherwise each bubble is worth one
    /// point. For example, two "red" and one "blue" give {red: 2, blue: 1} and a plain score of 3.
    /// </summary>
    private void SendBubblesToScore(List<Bubble> bubbleList)
    {
        int scoreNumber = 0;

        //This dictionary tracks the bubbles we popped, and what their base score is
        Dictionary<string, int> bubbleScoreDict = new Dictionary<string, int>();

        foreach (Bubble bubble in bubbleList)
        {
            if (bubbleScoreDict.ContainsKey(bubble.matchID))
            {
                bubbleScoreDict[bubble.matchID]++;
            }
            else { bubbleScoreDict[bubble.matchID] = 1; }

            scoreNumber += 1;
            
        }
        if (LevelManager.instance.goalBubbleScores.Count > 0)
        {
            LevelManager.instance.AddScore(LevelManager.instance.AddBubbleScore(bubbleScoreDict));

        }
        else
        {
            LevelManager.instance.AddScore(scoreNumber);
        }
    }
}
