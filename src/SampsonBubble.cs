/*
 * A bubble type whose click does only what the base Bubble click does.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SampsonBubble : Bubble
{
    public override void PuzzleClick()
    {
        base.PuzzleClick();
    }
}
