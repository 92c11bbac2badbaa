using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RensaVia.CrossPromotion;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System; 

public class HyperCrossInterstatial : MonoBehaviour {

	//values to check

	public string tutorialFinishedPlayerPrefsKey;
	/// <summary>
	/// Set when the picture came from the PlayerPrefs copy; while true, Refresh reuses the stored
	/// web link.
	/// </summary>
	private bool usingMemory;
	public GameObject background, uiGO;
	private UnityEngine.UI.Image _image; //private image used to make image property in the background 
	public float loadingTimeLogo = 2.10f; //time for the logo of the cross promo to load
	public GoToWeb webPageBtn;

	public string gameName;

	private bool hasBeenLoaded; //tells when the cross promo picture has been loaded it and is ready to be shown
	private bool cancelLoad; //cancels the load if the scene gets loaded while the coroutine is running


	public Image image
	{
	    get
	    {
	        if(_image == null) {
	            _image = background.GetComponent<UnityEngine.UI.Image>();
            }
            return _image;
        }
        set
        {
        	_image = value;
            Refresh();
        }
    }

    private HyperGame _game;

    
    //getter and setter
    public HyperGame game
    {
        get { return _game; }
        set
        {
            _game = value;
            Refresh();
        }
    }

    /// <summary>
    /// Picks one game for the interstitial and then waits up to about 10 seconds for its picture.
    /// </summary>
    IEnumerator Start()
    {

        if(gameName == string.Empty) {
            Debug.LogError("HyperCrossInterstatial.cs:: Add a Game Name!");
        }

        // games returns null when the cache is missing or older than a day.
        HyperGame[] allGames = CrossPromotionState.games;
        yield return new WaitForSeconds(1);

        // If we have games for the cross promotion
        if (allGames != null && allGames.Length > 0) {
            // Get all the games
            List<int> pBanners = new List<int>();
            List<int> inters = new List<int>();
            for (int i = 0; i < allGames.Length; i++) {
                // cross_promotion of 2 or more marks banner candidates, and anything above 0 marks
                // interstitial candidates.
                if(allGames[i].cross_promotion >= 2) {
                    pBanners.Add(i);
                } 
                if(allGames[i].cross_promotion > 0) {
                    inters.Add(i);
                }
            }
            // Defaults to index 0 when no game qualifies.
            int num = pBanners.Count > 0 ? pBanners[0] : 0;
            if(pBanners.Count > 0) {
                // If the only banner game is this game itself, picks another from the interstitial
                // list.
                if(pBanners.Count == 1 && allGames[pBanners[0]].name == gameName) {
                    if(inters.Count > 1) {
                        int itt = 0;
                        num = pBanners[0];
                        while(num == pBanners[0]) {
                            num = inters[UnityEngine.Random.Range(0, inters.Count)];
                            itt++;
                            if(itt > 10) {
                                break;
                            }
                        }
                    }
                } else {
                    // A retry cap of 10 stops the loop spinning forever when every candidate is
                    // this game; the final pick may still be this game.
                    int crash = 0;
                    do {
                        num = pBanners[UnityEngine.Random.Range(0, pBanners.Count)];
                        crash++;
                       if (crash > 10) {
                            break;
                        }            
                    } while (allGames[num].name == gameName);
                }
            } else {
                if (inters.Count > 0) {
                    int crash = 0;
                    do {
                        num = inters[UnityEngine.Random.Range(0, inters.Count)];
                        crash++;
                       if (crash > 10) {
                            break;
                        }            
                    } while (allGames[num].name == gameName);
                }
            }

            // Configure it
            game = allGames[num];
        }

        // A scene load flips cancelLoad so the wait loop below stops.
        SceneManager.sceneLoaded += OnLevelLoad;

        // Only wait for the picture once the tutorial has been completed
        if (PlayerPrefs.GetInt(tutorialFinishedPlayerPrefsKey, 0) != 0) {
            //Playing in the loop until the picture has been download or has been canceled.
            yield return new WaitForSeconds(loadingTimeLogo);
            
            int tries = 0;
            // 51 tries of 0.2 s each, about 10.2 s, after the logo delay.
            while(!hasBeenLoaded && tries <= 50) {
                
                //external event to stop the loop running
                if(cancelLoad) {
                    break;
                }

                yield return new WaitForSeconds(0.2f);
                tries++;
            }

            if(hasBeenLoaded && !cancelLoad) {
                uiGO.SetActive(true);
            }
        }

    }


    public void ClickBanner(string value)
    {
    
    }

    public void ClickPromo() {
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnLevelLoad;
    }

    /// <summary>
    /// Saves the chosen link in PlayerPrefs so an offline session can still open it.
    /// </summary>
    public void Refresh()
    {
        if (game != null && !usingMemory) {
        	SetPicture(game.intersitial, true);
            webPageBtn.SetWebLink(Application.platform == RuntimePlatform.Android ? game.androidLink : game.iOSLink);
            PlayerPrefs.SetString("WebLink", Application.platform == RuntimePlatform.Android ? game.androidLink : game.iOSLink);
        } else {
            webPageBtn.SetWebLink(PlayerPrefs.GetString("WebLink"));
        }
    }

    public void SetPicture(string path, bool isExternal)
    {
    	if(!isExternal) {

    		Sprite set = Resources.Load(path, typeof(Sprite)) as Sprite;
           image.sprite = set;

    	} else {
    		//image set on coroutine
    		StartCoroutine(DownloadImg(path));
    	}
    }

    IEnumerator DownloadImg(string url)
    {

    	// Cleared before the download so the Start loop waits for this download's result.
    	hasBeenLoaded = false;

        Texture2D texture = new Texture2D(1, 1);
        var www = new WWW(url);

        // Load texture
        yield return www;
        if(string.IsNullOrEmpty(www.error)) {
            // Show
            www.LoadImageIntoTexture(texture);
            var sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            image.sprite = sprite;
            usingMemory = false;

            //If everything goes well, notifies that the image is ready
        	hasBeenLoaded = true; 

        	//Saves on memory for when there is no connection
        	PlayerPrefs.SetString("ImgIntersitial", Convert.ToBase64String(texture.EncodeToPNG()));
        } else {
            Debug.Log("No internet conection or couldn't download the image");
            // Offline fallback uses the last saved picture; with none saved, hasBeenLoaded stays
            // false.
            if(PlayerPrefs.HasKey("ImgIntersitial")) {
                texture.LoadImage(Convert.FromBase64String(PlayerPrefs.GetString("ImgIntersitial")));
                var sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                image.sprite = sprite;
                usingMemory = true;
                hasBeenLoaded = true; 
            }
        }
    }

    void OnLevelLoad(Scene scene, LoadSceneMode mode)
    {
        cancelLoad = true;
    }
}
