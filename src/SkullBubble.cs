/*
 * A skull bubble whose match ends the level as a loss instead of a normal match death. MatchDie
 * shakes the bubble, tints it red, speeds up its colour pulse, disables its collider, and then
 * calls SkullMatchDeath. The loss sequence only runs if the level has not already ended.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SkullBubble : Bubble
{
    public override void DeadShake()
    {
        base.DeadShake();
    }

    public override void MatchDie()
    {
        ClickShake(0.1F);

        bubbleSprites[0].DOColor(ColorSheet.instance.StringToColor("red"), 0.2F);
        transform.GetChild(0).GetComponent<PingPongColor>().speed = 4F;

        
        // Disabling the collider stops the bubble from taking collider hits while the loss plays
        // out.
        bubbleCollider.enabled = false;

        SkullMatchDeath();

    }

    public void SkullMatchDeath() {
        if (!levelManager.levelEnded)
        {
            DialogueBubble.instance.SpeakThis(MainGameManager.instance.GetCurrentLevel().GetComponent<LevelManager>().LevelLoseDialogue, 1);
            levelManager.YouLose();

            StartCoroutine(gridManager.EndPuzzleBad());
            MiniDialogueBubble.instance.SpeakThis("MATCHED SKULLS!", 0);

            gridManager.StopBubbleMoves();
        }
    }
}
