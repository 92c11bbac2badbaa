using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short line that shows for two seconds.
/// </summary>
public class MiniDialogueBubble : MonoBehaviour
{
    public static MiniDialogueBubble instance;

    public Text text;

    Coroutine speakCoroutine;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// After delay seconds the text shows, and it hides two seconds later.
    /// </summary>
    public void SpeakThis(string dialogue, float delay)
    {
        // A new line replaces one still showing, so the old timer can't hide it early.
        if (speakCoroutine != null)
        {
            StopCoroutine(speakCoroutine);
        }
        speakCoroutine = StartCoroutine(Speak(dialogue, delay));
    }

    IEnumerator Speak(string dialogue, float delay)
    {
        yield return new WaitForSeconds(delay);

        text.text = dialogue;
        text.enabled = true;

        yield return new WaitForSeconds(2);

        text.enabled = false;
    }
}
