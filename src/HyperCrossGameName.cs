/*
 * Writes the assigned game's name into the Text on the same object, which is found on first use
 * and cached. Assigning game or text refreshes it, and a null game leaves the text as it was.
 */
using RensaVia.CrossPromotion;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HyperCrossGameName : MonoBehaviour
{
    private Text _text;

    public Text text
    {
        get
        {
            if(_text == null) {
                _text = GetComponent<Text>();
            }
            return _text;
        }
        set
        {
            _text = value;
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

    public void Refresh()
    {
        if (game == null) {
        	return;
        }
        text.text = game.name;
    }
}
