/*
 * Keeps one static instance alive across scenes that downloads the cross-promotion game list and
 * hands games, by index, to the HyperCrossGameBanner children of crossPromoBanners. The download
 * coroutine passes the response or error to CrossPromotionState, whose SuccessGamesEvent calls
 * HandleGames. Banners are therefore filled when data arrives, not when the request starts.
 */
using System.Collections;
using System.Collections.Generic;
using RensaVia.CrossPromotion;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HyperCrossActions : MonoBehaviour
{
    public bool downloadOnEnable = false;

    public static HyperCrossActions instance;

    public GameObject crossPromoBanners;

    private void Awake()
    {
        if(instance == null) {
            instance = this;
        }
        CrossPromotionState.SuccessGamesEvent += HandleGames;
       if (CrossPromotionState.games == null && downloadOnEnable) {
           Debug.Log(CrossPromotionState.games);
           GetGames();
       }

       DontDestroyOnLoad(this.gameObject);
    }

    public void Refresh()
    {
        // If the cached list is null because it is missing or older than a day, a download starts
        // and HandleGames(null) returns at once; the banners are filled later through
        // SuccessGamesEvent.
        HyperGame[] games = CrossPromotionState.games;
        if (games == null) {
            GetGames();
        }
        HandleGames(games);
    }

    private void HandleGames(HyperGame[] games)
    {
        if (games == null) {
            return;
        }
        HyperCrossGameBanner[] banners = crossPromoBanners.GetComponentsInChildren<HyperCrossGameBanner>();
        // Pairs by index up to the shorter list, so 3 banners and 5 games fill the banners with
        // games 0 to 2.
        for (int i = 0; i < banners.Length && i < games.Length; i++) {
            banners[i].game = games[i];
        }
    }

    //llamar esto en editor cuando use el boton
    public void GetGames()
    {
        StartCoroutine(GetGamesRutine());
    }

    private IEnumerator GetGamesRutine()
    {
        WWW www = new WWW(CrossPromotionState.URL);
        yield return www;

        // check for errors
        if(www.error != null)
        {
            CrossPromotionState.FailedCall(www.error);
            yield break;
        }

        CrossPromotionState.SuccesfullCall(www.text);      
    }

    public void ShowCrossPromo() {
        crossPromoBanners.SetActive(true);
    }
}
