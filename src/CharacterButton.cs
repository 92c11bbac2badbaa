/*
 * Handles taps on the character. Taps are ignored while worlds are tweening. In puzzle mode, once
 * the tutorial is finished, a tap goes to an open dialogue bubble or else opens or closes the
 * quit/stay menu. In level select mode, a tap switches to puzzle mode.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CharacterButton : MonoBehaviour
{
    public DialogueBubble dialogue;

    public void Click()
    {
        if (WorldSelectManager.instance.WorldsAreTweening())
        {
            return;
        }

        if (MainGameManager.instance.gameMode == MainGameManager.GameMode.PUZZLE && MainGameManager.instance.gameData.tutorialFinished)
        {
            // A zero x scale counts as the dialogue being hidden. Any other scale means it is
            // showing, so the tap goes to it and the method returns.
            if (dialogue.transform.localScale.x != 0)
            {
                dialogue.Click();
                return;
            }
            else if (!MainGameManager.instance.QuitStayMenuEnable)
            {
                DialogueBubble.instance.SpeakThis("You're leaving???", 0);

                DialogueBubble.instance.puzzleExitButtonsActive = true;
                MainGameManager.instance.quitButton.transform.DOScale(1, 0.2F);
                MainGameManager.instance.stayButton.transform.DOScale(1, 0.2F);
                // Setting this flag makes the next tap take the else branch below, which ends the
                // speech and hides the quit and stay buttons.
                MainGameManager.instance.QuitStayMenuEnable = true;

                //also enable panel
                MainGameManager.instance.panel.gameObject.SetActive(true);

                MainGameManager.instance.inputFrozen = true;

            }
            else
            {
                DialogueBubble.instance.EndSpeak();
                MainGameManager.instance.HideQuitAndStayButtons();
            }
        }

        if (MainGameManager.instance.gameMode == MainGameManager.GameMode.LEVEL_SELECT)
        {
            MainGameManager.instance.SwitchToPuzzleMode();
        }
    }

    private void SwitchToLevelSelect()
    {
        MainGameManager.instance.SwitchToLevelSelectMode();
    }
}
