using System.Collections;
using System.Collections.Generic;
using RensaVia.CrossPromotion;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HyperCrossPromo : MonoBehaviour {

    public GameObject[] banners;
    public string gameName;
	private string[] gameNames = new string[3];

    public void Awake()
    {
        //We subscribe to the CrossPromotionState to get notified when we get the game list
        CrossPromotionState.SuccessGamesEvent += HandleGames;
    }

    private void OnDestroy()
    {
        CrossPromotionState.SuccessGamesEvent -= HandleGames;
    }

    private void OnEnable()
    {
        if(gameName == string.Empty) {
        	Debug.LogError("HyperCrossInterstatial.cs:: Add a Game Name!");	
        }

        HandleGames(CrossPromotionState.games);
    }

    /// <summary>
    /// Fills three banner slots, or as many as there are other games, without this game and
    /// without repeats.
    /// </summary>
    void HandleGames(HyperGame[] games)
    {
        if (games == null || games.Length == 0) {
            return;
        }
		
		//Random first slot to put a not repeated games at the banner
		int first = Random.Range(1, games.Length);
		if(games[0].name != gameName) {
			SetGame(0, games[0]);
			first = 0;
		} else if(first < games.Length) {
			SetGame(0, games[first]);
		}

		// Passing 'first' excludes that index from the two random picks.
		HyperGame[] randomBanners = GetTwoRandomGames(first, 1, games.Length, games);
		SetGame(1, randomBanners[0]);
		SetGame(2, randomBanners[1]);
    }

	//banners not repeated; with fewer than two games to pick, the rest stay null
	private HyperGame[] GetTwoRandomGames (int cantUse, int minItt, int maxItt, HyperGame[] games) {

		HyperGame[] gamesSelected = new HyperGame[2];

		//Count the games that can be picked
		int usable = 0;
		for(int j = minItt; j < maxItt; j++) {
			if(j != cantUse && games[j].name != gameName) {
				usable++;
			}
		}

		for(int i = 0; i < 2 && i < usable; i++) {
			int itt = cantUse;
			while(itt == cantUse) {

				//Get a random banner
				itt = Random.Range(minItt, maxItt);

				//Skip the current game
				if(games[itt].name == gameName) {
					itt = cantUse;
				} 
				//Avoid repeat banners between them
				else if(i > 0 && gamesSelected[0] == games[itt]) {
					itt = cantUse;
				} 
				//select the banner
				else {
					gamesSelected[i] = games[itt];
				}
			}
		}

		return gamesSelected;
	}

    /// <summary>
    /// set the banner with the right image and link
    /// </summary>
    /// <param name="bannerItt"> slot to put the banner </param>
    /// <param name="game"> Game Info </param>
    private void SetGame(int bannerItt, HyperGame game) 
    {
        if (game == null) {
            return;
        }

        //link
        banners[bannerItt].GetComponent<GoToWeb>().SetWebLink(Application.platform == RuntimePlatform.Android ? game.androidLink : game.iOSLink);
       
        //Image
        StartCoroutine(DownloadAndSetImg(banners[bannerItt].GetComponent<UnityEngine.UI.Image>(), game.crossPromo));

        //Remember which game is in each slot
        gameNames[bannerItt] = game.name;

    }

    /// <summary>
    /// Downloads the image for the banner
    /// </summary>
    /// <param name="image"></param>
    /// <param name="url"></param>
    IEnumerator DownloadAndSetImg(UnityEngine.UI.Image image, string url)
    {
        Debug.Log(url);
        Texture2D texture = new Texture2D(1, 1);
        var www = new WWW(url);
        yield return www;
        if(!string.IsNullOrEmpty(www.error)) {
            yield break;
        }
        www.LoadImageIntoTexture(texture);
        var sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        image.sprite = sprite;
        image.enabled = true;
    }

    public void ClickBannerPromo(int value)
    {
    }
}
