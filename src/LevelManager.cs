using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One level: its waves, its score and its end. Its object also holds its GridManager.
/// </summary>
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// The level being played.
    /// </summary>
    public static LevelManager instance;

    public bool drmeepLevel;
    /// <summary>
    /// A wave is an object whose children, left to right, are named after the bubble id that drops
    /// into each column; a child named "-" drops nothing.
    /// </summary>
    public List<GameObject> mainWaveList;
    public int popsPerWave;
    /// <summary>
    /// Waves that drop when the level starts.
    /// </summary>
    public int startWaves;
    /// <summary>
    /// matchID -> points for each such bubble; when empty, every bubble is one point.
    /// </summary>
    public Dictionary<string, int> goalBubbleScores = new Dictionary<string, int>();
    public string LevelLoseDialogue;

    /// <summary>
    /// The waves that drop, in turn, over and over.
    /// </summary>
    public List<GameObject> currentWaveList;
    public int score;
    public int pops;
    public bool levelEnded;

    int waveIndex;

    public void StartLevel()
    {
        instance = this;
        score = 0;
        pops = 0;
        waveIndex = 0;
        levelEnded = false;
        currentWaveList = mainWaveList;

        GetComponent<GridManager>().ClearBoard();
        for (int i = 0; i < startWaves; i++)
        {
            DropNextWave();
        }
    }

    /// <summary>
    /// Counts a pop; every popsPerWave pops the next wave drops.
    /// </summary>
    public void IncrementPopCount()
    {
        pops++;
        if (popsPerWave > 0 && pops % popsPerWave == 0)
        {
            DropNextWave();
        }
    }

    public void AddScore(int points)
    {
        score += points;
    }

    /// <summary>
    /// The points for the bubbles counted by matchID; a matchID with no goal is worth nothing.
    /// </summary>
    public int AddBubbleScore(Dictionary<string, int> bubbleCounts)
    {
        int points = 0;
        foreach (KeyValuePair<string, int> count in bubbleCounts)
        {
            if (goalBubbleScores.ContainsKey(count.Key))
            {
                points += goalBubbleScores[count.Key] * count.Value;
            }
        }
        return points;
    }

    public void YouLose()
    {
        levelEnded = true;
    }

    void DropNextWave()
    {
        if (currentWaveList == null || currentWaveList.Count == 0)
        {
            return;
        }

        // The index keeps counting when a manic bubble swaps the list.
        Transform wave = currentWaveList[waveIndex % currentWaveList.Count].transform;
        waveIndex++;

        GridManager gridManager = GetComponent<GridManager>();
        // Nothing more drops once a full column has lost the level.
        for (int i = 0; i < wave.childCount && i < gridManager.xCount && !levelEnded; i++)
        {
            string id = wave.GetChild(i).gameObject.name;
            if (id != "-")
            {
                gridManager.DropBubbleAtPosition(id, i);
            }
        }
    }
}
