/*
 * Adjusts the canvas match setting and camera size on start, based on the screen's pixel size and
 * aspect ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetResolutionForIphoneX : MonoBehaviour
{
    public CanvasScaler canvasScaler;
    public float scale;
    public Camera camera;

    void Start()
    {
        // Width and height are ints, so these ratios truncate; for example 1080 by 2160 gives
        // exactly 2.
        if (Screen.width == 1125 && Screen.height == 2436
            || Screen.width == 2436 && Screen.height == 1125
            || Screen.width / Screen.height >= 2
            || Screen.height / Screen.width >= 2)
        {
            if (canvasScaler != null)
            {
                canvasScaler.matchWidthOrHeight = scale;
            }

            if (camera != null)
            {
                camera.orthographicSize = 6f;
            }

        }
        else if ((int)(((float)Screen.height / (float)Screen.width) * 10f) == 13)
        {
            if (canvasScaler != null)
            {
                canvasScaler.matchWidthOrHeight = 1f;
            }
        }
    }
}
