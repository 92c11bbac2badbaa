using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The patient's speech bubble. A localScale.x of 0 means it is closed.
/// </summary>
public class DialogueBubble : MonoBehaviour
{
    public static DialogueBubble instance;

    public Text text;
    /// <summary>
    /// Set while the leave prompt shows, so closing the bubble closes the prompt too.
    /// </summary>
    public bool puzzleExitButtonsActive;

    Coroutine speakCoroutine;

    void Awake()
    {
        instance = this;
        transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// After delay seconds the text shows and the bubble opens.
    /// </summary>
    public void SpeakThis(string dialogue, float delay)
    {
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
        transform.DOKill();
        transform.DOScale(1, 0.2F);
    }

    /// <summary>
    /// Closes the bubble; a speech still waiting for its delay is dropped.
    /// </summary>
    public void EndSpeak()
    {
        if (speakCoroutine != null)
        {
            StopCoroutine(speakCoroutine);
        }
        transform.DOKill();
        transform.DOScale(0, 0.2F);
    }

    /// <summary>
    /// Tapping the open bubble closes it, and the leave prompt with it.
    /// </summary>
    public void Click()
    {
        EndSpeak();

        if (puzzleExitButtonsActive)
        {
            MainGameManager.instance.HideQuitAndStayButtons();
        }
    }
}
