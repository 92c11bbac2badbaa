using UnityEngine;
using DG.Tweening;

/// <summary>
/// Holds the level-select menus, which shrink away while a puzzle is played.
/// </summary>
public class WorldSelectManager : MonoBehaviour
{
    public static WorldSelectManager instance;

    public Transform[] worlds;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// True while any of the menus has a running tween.
    /// </summary>
    public bool WorldsAreTweening()
    {
        foreach (Transform world in worlds)
        {
            if (DOTween.IsTweening(world))
            {
                return true;
            }
        }
        return false;
    }
}
