/*
 * Forwards clicks on this zone to the Player found by its tag.
 */
using Google2u;
using UnityEngine;

public class StrafeZoneIsClicked : MonoBehaviour
{

	Player player;
	// Use this for initialization
	void Start ()
    {
        // Needs an object tagged Player when Start runs.
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();	
	}

    public void Click()
    {
        player.Click();
    }
}
