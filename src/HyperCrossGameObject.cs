/*
 * Passes its game on to whichever of the icon, name and install-button components are set, and
 * each of those refreshes itself. A null game is passed on too, and the components then keep their
 * old display.
 */
using RensaVia.CrossPromotion;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HyperCrossGameObject : MonoBehaviour
{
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

    public HyperCrossGameIcon storeIcon;
    public HyperCrossGameName gameName;
    public HyperCrossInstallButton installButton;

    public void Refresh() {
        if (storeIcon!=null) {
            storeIcon.game = game;
        }
        if (gameName!=null) {
            gameName.game = game;
        }
        if (installButton!=null) {
            installButton.game = game;
        }
    }
}
