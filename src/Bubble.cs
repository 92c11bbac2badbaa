using UnityEngine;
using DG.Tweening;

/// <summary>
/// Base of every bubble: the tap, the pop, the match and lose deaths, and the moves on the board.
/// </summary>
public class Bubble : MonoBehaviour
{
    // Empty, not null, when unset, as the inspector leaves them.
    public string nameID = "";
    public string matchID = "";
    public string transmuteID = "";
    public string customSound = "";
    public bool dontClickPop;
    public bool dontPlayPopSound;
    public bool dontTransmute;
    public bool transmuteOnLevelTap;
    public bool popAfterMove;
    /// <summary>
    /// Seconds a move to a cell takes.
    /// </summary>
    public float moveSpeed;
    public Ease easeType;
    public Color deadColor;
    public SpriteRenderer[] bubbleSprites;
    public Collider2D bubbleCollider;

    // Set by the board when it places the bubble.
    public GridManager gridManager;
    public LevelManager levelManager;
    public int xAddress;
    public int yAddress;
    public int uniqueInstanceID;

    public virtual void Start()
    {
    }

    /// <summary>
    /// The player's tap. A dying bubble has its collider off and takes no tap, as in the engine.
    /// </summary>
    void OnMouseDown()
    {
        if (!bubbleCollider.enabled || MainGameManager.instance.gameMode != MainGameManager.GameMode.PUZZLE)
        {
            return;
        }
        if (MainGameManager.instance.inputFrozen || levelManager.levelEnded)
        {
            return;
        }

        foreach (Bubble bubble in gridManager.GridArray)
        {
            if (bubble != null)
            {
                bubble.ReactToLevelTap();
            }
        }

        PuzzleClick();
    }

    public virtual void PuzzleClick()
    {
        if (dontClickPop)
        {
            ClickShake(0.1F);
            return;
        }

        PopDie();
        gridManager.GotClickPopped(this);
        levelManager.IncrementPopCount();
    }

    public void PlayPopSound()
    {
        if (string.IsNullOrEmpty(customSound))
        {
            AudioController.Play("pop");
        }
        else
        {
            AudioController.Play(customSound);
        }
    }

    public virtual void PopDie()
    {
        if (!dontPlayPopSound)
        {
            PlayPopSound();
        }
        ShrinkAndDestroy();
    }

    public virtual void MatchDie()
    {
        ShrinkAndDestroy();
    }

    /// <summary>
    /// The collider goes off first: the board waits for bubbles without one to finish dying.
    /// </summary>
    void ShrinkAndDestroy()
    {
        bubbleCollider.enabled = false;
        transform.DOScale(0, 0.2F).OnComplete(() => Destroy(gameObject));
    }

    public virtual void DeadShake()
    {
        ClickShake(0.6F);
        bubbleSprites[0].DOColor(deadColor, 0.6F);
    }

    public virtual void FadeToDieQuick()
    {
        bubbleSprites[0].DOFade(0, 0.1F).OnComplete(() => Destroy(gameObject));
    }

    public virtual void ReactToLevelTap()
    {
        if (transmuteOnLevelTap)
        {
            Transmute();
        }
    }

    /// <summary>
    /// Puts a bubble of transmuteID in this cell; it slides from here to the cell, and this one goes
    /// with no sound and no score.
    /// </summary>
    public void Transmute()
    {
        if (dontTransmute || string.IsNullOrEmpty(transmuteID))
        {
            return;
        }

        Bubble bubble = gridManager.CreateBubble(transmuteID, xAddress, yAddress);
        bubble.transform.localPosition = transform.localPosition;
        bubble.moveSpeed = moveSpeed;
        bubble.easeType = easeType;
        bubble.UpdatePosition();

        // Gone from the board now: no LateUpdate of this frame may act on it.
        enabled = false;
        Destroy(gameObject);
    }

    public string RandomBubbleID()
    {
        int index = Random.Range(0, gridManager.bubblePrefabs.Count);
        return gridManager.bubblePrefabs[index].GetComponent<Bubble>().nameID;
    }

    /// <summary>
    /// Punches the sprite, not the bubble, so the board doesn't take the shake for a move.
    /// </summary>
    public void ClickShake(float seconds)
    {
        // Ends any shake still running, so the scale comes back to where it was.
        DOTween.Kill(bubbleSprites[0].transform, true);
        bubbleSprites[0].transform.DOPunchScale(new Vector3(0.2F, 0.2F, 0), seconds, 10, 1);
    }

    public void UpdatePosition()
    {
        transform.DOLocalMove(new Vector3(xAddress, yAddress), moveSpeed).SetEase(easeType).OnComplete(() =>
        {
            // Read when the move ends: ShoeBubble sets popAfterMove after calling this.
            if (popAfterMove)
            {
                PopDie();
            }
        });
    }
}
