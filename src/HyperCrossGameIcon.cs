/*
 * Shows a game's storeIcon on this object's Image. Assigning game or image calls Refresh, which
 * downloads the icon URL and swaps the sprite once it has loaded; nothing happens while game is
 * null.
 */
using System.Collections;
using System.Collections.Generic;
using RensaVia.CrossPromotion;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent(typeof (Image))]
public class HyperCrossGameIcon : MonoBehaviour
{
    private Image _image;

    public Image image
    {
        get
        {
            if(_image == null) {
                _image = GetComponent<Image>();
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
        SetPicture(game.storeIcon, true);
    }

    public void SetPicture(string path, bool isExternal)
    {
    	if(!isExternal) {
    		Sprite set = Resources.Load(path, typeof(Sprite)) as Sprite;
            image.sprite = set;
    	} else {
    		StartCoroutine(DownloadImg(path));
    	}
    }

    /// <summary>
    /// A failed download leaves the current sprite. If game is set twice, both downloads run and
    /// whichever finishes last sets the sprite.
    /// </summary>
    IEnumerator DownloadImg(string url)
    {
        // The 1x1 texture is a placeholder that LoadImageIntoTexture resizes to the downloaded
        // image; the sprite then covers the whole texture with a centred pivot.
        Texture2D texture = new Texture2D(1, 1);
        var www = new WWW(url);
        yield return www;
        if(!string.IsNullOrEmpty(www.error)) {
            yield break;
        }
        www.LoadImageIntoTexture(texture);
        var sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        image.sprite = sprite;
    }
}
