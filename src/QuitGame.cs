/*
 * Shows a growing prompt while Escape is held and quits once it has been held for more than two
 * seconds. It also binds X to reset game data and Z to unlock every level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class QuitGame : MonoBehaviour {
    float quitTimer = 0f;

    void Start () {
        GetComponent<Text>().enabled = true;
        gameObject.transform.localScale = Vector3.zero;
    }
	
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            gameObject.transform.DOScale( Vector3.one * 1.0f, 3.0f);
            quitTimer += Time.deltaTime;
        }
        else
        {
            quitTimer = 0f;
            // Kills the running grow tween without completing it, so the shrink starts from the
            // current scale.
            gameObject.transform.DOKill(false);
            gameObject.transform.DOScale( Vector3.zero, 0.1f);
        }


        if (Input.GetKeyDown("x"))
        {
            MainGameManager.instance.SetupGameData();

        }
        if (Input.GetKeyDown("z"))
        {
            MainGameManager.instance.UnlockAllLevels();
        }

        // The timer counts only unbroken holding, because any frame without Escape resets it to
        // zero.
        if (quitTimer > 2.0f)
        {
            Application.Quit();
        }
    }
}
