using UnityEngine;

/// <summary>
/// Swings its SpriteRenderer's colour between two colours every frame; a higher speed swings faster.
/// </summary>
public class PingPongColor : MonoBehaviour
{
    public float speed = 1;
    public Color colorA = Color.white;
    public Color colorB = Color.black;

    SpriteRenderer spriteRenderer;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        spriteRenderer.color = Color.LerpUnclamped(colorA, colorB, Mathf.PingPong(Time.time * speed, 1));
    }
}
