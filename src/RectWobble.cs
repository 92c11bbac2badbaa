/*
 * Makes the object pulse in scale forever with a punch tween, using a size and speed fixed in
 * Awake.
 */
using DG.Tweening;
using UnityEngine;

public class RectWobble : MonoBehaviour
{

    public bool randomSpeed = false;
    public float speed = 0;
    public float intensity = 1;

    void Awake()
    {
        // Scales the Inspector value, so the default 1 gives a punch of 0.05 on each axis.
        intensity *= 0.05f;

        if (randomSpeed)
        {
            speed = Random.Range(1f, 2f);
        }
        else if(speed == 0)
        {
            speed = 1.5f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A new looping punch starts only when no tween is running on this transform.
        if (!DOTween.IsTweening(transform, false))
        {
            transform.DOPunchScale(new Vector3(intensity, intensity, intensity), speed, 0, 0f).SetLoops(-1);
        }
    }
}
