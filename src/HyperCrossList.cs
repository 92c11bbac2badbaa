using RensaVia.CrossPromotion;
using UnityEngine;

public class HyperCrossList : MonoBehaviour
{
    public HyperCrossGameObject[] items;

    public void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so the static event lets go of this object.
        CrossPromotionState.SuccessGamesEvent += HandleGames;
    }

    private void OnDestroy()
    {
        CrossPromotionState.SuccessGamesEvent -= HandleGames;
    }

    private void OnEnable() {
        HandleGames(CrossPromotionState.games);
    }

    void HandleGames(HyperGame[] games)
    {
        // Items stay unchanged until a list is cached or the download event fires.
        if (games == null) {
            return;
        }

        // Fills only as many slots as both arrays allow.
        for (int i = 0; i < items.Length && i < games.Length; i++) {
            items[i].game = games[i];
        }
    }
}
