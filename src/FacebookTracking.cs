/*
 * Writes a fixed debug line at Start; OnInit and OnHide likewise only write fixed log lines.
 */
using UnityEngine;

public class FacebookTracking : MonoBehaviour {

	private void Start()
    {
        Debug.Log("Initializing FB");
    }

    private void OnInit() {
        Debug.Log("FB INITIALIZED AND analitics will be activated");
    }
    
    private void OnHide(bool isGameShown)
    {
       Debug.Log("NO idea WTF with this");
    }

}
