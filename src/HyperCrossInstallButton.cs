/*
 * Makes this object's Button open the assigned game's store link. Each game assignment rebinds the
 * click handler, and nothing happens while game is null.
 */
using RensaVia.CrossPromotion;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent(typeof (Button))]
public class HyperCrossInstallButton : MonoBehaviour
{
    private Button _button;

    public Button button
    {
        get
        {
            if(_button == null) {
                _button = GetComponent<Button>();
            }
            return _button;
        }
        set
        {
            _button = value;
            Refresh();
        }
    }

    private HyperGame _game;

    public HyperGame game
    {
        get { return _game; }
        set
        {
            _game = value;
            Refresh();
        }
    }

    private void Awake()
    {
        Refresh();
    }

    public void Refresh() {
        if (game == null) {
        	return;
        }
        // Clearing the handlers first keeps repeated game assignments from stacking click
        // handlers.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() => {
            InstallGame();
        });
    }

    public void InstallGame() {
        // Android gets androidLink and every other platform, the editor included, gets iOSLink;
        // game is read at click time, not at bind time.
        Application.OpenURL(Application.platform == RuntimePlatform.Android ? game.androidLink : game.iOSLink);
    }
}
