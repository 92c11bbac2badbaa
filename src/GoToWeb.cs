/*
 * Keeps a URL, replaced through SetWebLink, and hands it to Application.OpenURL when OpenWebPage
 * runs.
 */
using UnityEngine;

public class GoToWeb : MonoBehaviour
{
	public string webpage;

	public void OpenWebPage()
    {
        Application.OpenURL(webpage);
    }

    public void SetWebLink(string value)
    {
        webpage = value;
    }
    
}
