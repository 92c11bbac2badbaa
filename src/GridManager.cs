using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// The board: xCount columns by yCount rows, cell (x, y) at localPosition (x, y) with y = 0 at the
/// bottom. Its bubbles are children of this object, which also holds the level's LevelManager.
/// </summary>
public class GridManager : MonoBehaviour
{
    public int xCount;
    public int yCount;
    /// <summary>
    /// Inactive bubble objects, found by their nameID.
    /// </summary>
    public List<GameObject> bubblePrefabs;

    public Bubble[,] GridArray;
    public int[] dropHeightOffsets;
    /// <summary>
    /// The running match pass.
    /// </summary>
    public Coroutine MatchCoroutine;

    static int lastInstanceID;
    LevelManager levelManager;

    void Awake()
    {
        levelManager = GetComponent<LevelManager>();
        ClearBoard();
    }

    /// <summary>
    /// Drops a bubble from above the board onto what the column holds, once its holes have closed;
    /// the match pass moves them. A full column loses the level, as matched skulls do, and gives null.
    /// </summary>
    public Bubble DropBubbleAtPosition(string id, int column)
    {
        int row = CloseHoles(column);

        if (row == yCount)
        {
            // Several full columns at once (a pasta's breads) lose the level only once.
            if (!levelManager.levelEnded)
            {
                DialogueBubble.instance.SpeakThis(levelManager.LevelLoseDialogue, 1);
                levelManager.YouLose();
                StartCoroutine(EndPuzzleBad());
                StopBubbleMoves();
            }
            return null;
        }

        Bubble bubble = CreateBubble(id, column, row);
        bubble.transform.localPosition = new Vector3(column, yCount + dropHeightOffsets[column]);
        dropHeightOffsets[column]++;
        return bubble;
    }

    /// <summary>
    /// Makes a bubble from the prefab of that id and puts it in cell (x, y); the caller places it
    /// and moves it there.
    /// </summary>
    public Bubble CreateBubble(string id, int x, int y)
    {
        GameObject prefab = bubblePrefabs.Find(p => p.GetComponent<Bubble>().nameID == id);
        Bubble bubble = Instantiate(prefab, transform).GetComponent<Bubble>();
        bubble.gridManager = this;
        bubble.levelManager = levelManager;
        bubble.xAddress = x;
        bubble.yAddress = y;
        bubble.uniqueInstanceID = ++lastInstanceID;
        GridArray[x, y] = bubble;
        bubble.gameObject.SetActive(true);

        StartMatchPass();
        return bubble;
    }

    /// <summary>
    /// Empties the cell that still holds the bubble.
    /// </summary>
    public void GotClickPopped(Bubble bubble)
    {
        for (int x = 0; x < xCount; x++)
        {
            for (int y = 0; y < yCount; y++)
            {
                if (GridArray[x, y] == bubble)
                {
                    GridArray[x, y] = null;
                }
            }
        }

        StartMatchPass();
    }

    public void GotClickPopped(int x, int y)
    {
        GridArray[x, y] = null;

        StartMatchPass();
    }

    public void IncreaseAllDropHeightOffsets()
    {
        for (int x = 0; x < xCount; x++)
        {
            dropHeightOffsets[x]++;
        }
    }

    /// <summary>
    /// The lost level: every bubble shakes, then fades, then back to level select. A skull runs this
    /// on itself and the fade destroys it, so nothing may wait after FadeToDieQuick.
    /// </summary>
    public IEnumerator EndPuzzleBad()
    {
        foreach (Bubble bubble in GetBubbles())
        {
            bubble.DeadShake();
        }

        yield return new WaitForSeconds(3);

        foreach (Bubble bubble in GetBubbles())
        {
            bubble.FadeToDieQuick();
        }
        MainGameManager.instance.SwitchToLevelSelectMode();
    }

    /// <summary>
    /// Stops the match pass and every bubble's move where it is.
    /// </summary>
    public void StopBubbleMoves()
    {
        if (MatchCoroutine != null)
        {
            StopCoroutine(MatchCoroutine);
        }

        foreach (Bubble bubble in GetBubbles())
        {
            bubble.transform.DOKill();
        }
    }

    /// <summary>
    /// Removes every bubble and makes the board empty.
    /// </summary>
    public void ClearBoard()
    {
        StopBubbleMoves();

        foreach (Bubble bubble in GetBubbles())
        {
            Destroy(bubble.gameObject);
        }
        GridArray = new Bubble[xCount, yCount];
        dropHeightOffsets = new int[xCount];
    }

    void StartMatchPass()
    {
        if (MatchCoroutine != null)
        {
            StopCoroutine(MatchCoroutine);
        }

        // A lost level's board is left as it is.
        if (!levelManager.levelEnded)
        {
            MatchCoroutine = StartCoroutine(MatchPass());
        }
    }

    /// <summary>
    /// Waits for the board to be still, lets the bubbles fall, matches, and goes again until nothing
    /// matches.
    /// </summary>
    IEnumerator MatchPass()
    {
        // Begins a frame later, so the tap that started it has finished changing the board.
        yield return null;

        bool matched = true;
        while (matched && !levelManager.levelEnded)
        {
            while (BubblesBusy())
            {
                yield return null;
            }

            Fall();

            while (BubblesBusy())
            {
                yield return null;
            }

            matched = MatchRuns();
        }

        for (int x = 0; x < xCount; x++)
        {
            dropHeightOffsets[x] = 0;
        }
    }

    /// <summary>
    /// True while a bubble moves, or is dying: its collider is off until it is gone.
    /// </summary>
    bool BubblesBusy()
    {
        foreach (Bubble bubble in GetBubbles())
        {
            if (DOTween.IsTweening(bubble.transform) || !bubble.bubbleCollider.enabled)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Bubbles fall into the empty cells below them, and every bubble that is not at its cell moves
    /// there (SwapBubble leaves its moves to this).
    /// </summary>
    void Fall()
    {
        for (int x = 0; x < xCount; x++)
        {
            CloseHoles(x);
            for (int y = 0; y < yCount; y++)
            {
                Bubble bubble = GridArray[x, y];
                if (bubble != null && bubble.transform.localPosition != new Vector3(bubble.xAddress, bubble.yAddress))
                {
                    bubble.UpdatePosition();
                }
            }
        }
    }

    /// <summary>
    /// Gives the column's bubbles the cells below them that are empty, in the grid only, and the
    /// row of the first empty cell left.
    /// </summary>
    int CloseHoles(int x)
    {
        int row = 0;
        for (int y = 0; y < yCount; y++)
        {
            Bubble bubble = GridArray[x, y];
            GridArray[x, y] = null;
            if (bubble != null)
            {
                GridArray[x, row] = bubble;
                bubble.yAddress = row;
                row++;
            }
        }
        return row;
    }

    /// <summary>
    /// Every run of three or more equal matchIDs in a row or a column dies and is scored as
    /// TeethBubble scores; false when nothing matched.
    /// </summary>
    bool MatchRuns()
    {
        List<Bubble> matchedBubbles = new List<Bubble>();
        for (int x = 0; x < xCount; x++)
        {
            for (int y = 0; y < yCount; y++)
            {
                AddRun(matchedBubbles, x, y, 1, 0);
                AddRun(matchedBubbles, x, y, 0, 1);
            }
        }

        if (matchedBubbles.Count == 0)
        {
            return false;
        }

        Dictionary<string, int> bubbleScoreDict = new Dictionary<string, int>();
        foreach (Bubble bubble in matchedBubbles)
        {
            GridArray[bubble.xAddress, bubble.yAddress] = null;
            bubble.MatchDie();

            if (bubbleScoreDict.ContainsKey(bubble.matchID))
            {
                bubbleScoreDict[bubble.matchID]++;
            }
            else { bubbleScoreDict[bubble.matchID] = 1; }
        }

        if (levelManager.goalBubbleScores.Count > 0)
        {
            levelManager.AddScore(levelManager.AddBubbleScore(bubbleScoreDict));
        }
        else
        {
            levelManager.AddScore(matchedBubbles.Count);
        }
        return true;
    }

    /// <summary>
    /// Adds the three bubbles from (x, y) in the direction (dx, dy) when they share a matchID; a
    /// longer run is found as three-long runs that overlap.
    /// </summary>
    void AddRun(List<Bubble> matchedBubbles, int x, int y, int dx, int dy)
    {
        if (x + 2 * dx >= xCount || y + 2 * dy >= yCount)
        {
            return;
        }

        Bubble first = GridArray[x, y];
        if (first == null || string.IsNullOrEmpty(first.matchID))
        {
            return;
        }

        for (int i = 1; i < 3; i++)
        {
            Bubble next = GridArray[x + i * dx, y + i * dy];
            if (next == null || next.matchID != first.matchID)
            {
                return;
            }
        }

        for (int i = 0; i < 3; i++)
        {
            Bubble bubble = GridArray[x + i * dx, y + i * dy];
            if (!matchedBubbles.Contains(bubble))
            {
                matchedBubbles.Add(bubble);
            }
        }
    }

    /// <summary>
    /// The bubbles on the board, moving and dying ones too; inactive objects are left out.
    /// </summary>
    List<Bubble> GetBubbles()
    {
        List<Bubble> bubbles = new List<Bubble>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Bubble bubble = transform.GetChild(i).GetComponent<Bubble>();
            if (bubble != null && bubble.gameObject.activeSelf)
            {
                bubbles.Add(bubble);
            }
        }
        return bubbles;
    }
}
