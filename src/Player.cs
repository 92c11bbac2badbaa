using UnityEngine;
using DG.Tweening;

/// <summary>
/// The object tagged "Player": each click strafes it sideways, left and then back right, in turn.
/// </summary>
public class Player : MonoBehaviour
{
    public float strafeDistance = 1;

    Vector3 startPosition;
    bool strafedLeft;

    void Start()
    {
        startPosition = transform.localPosition;
    }

    public void Click()
    {
        strafedLeft = !strafedLeft;

        Vector3 target = startPosition;
        if (strafedLeft)
        {
            target.x -= strafeDistance;
        }
        transform.DOKill();
        transform.DOLocalMove(target, 0.3F);
    }
}
