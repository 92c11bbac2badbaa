/*
 * Stores and returns a code from 1 to 3. The code is 3 once a CloudSave key exists, which LogOut
 * creates; otherwise it is 1 on iPhone and 2 elsewhere.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class PlayServicesLogin : MonoBehaviour {
	
	//Use:
	//loggedIn = PlayServicesLogin.LogingUser();
	public static int loggedIn = 0;

	public static int LogingUser()
	{
		loggedIn = 0;
	    // GetInt returns 0 for a missing key, so in effect only HasKey decides here.
	    if(PlayerPrefs.HasKey("CloudSave") || PlayerPrefs.GetInt("CloudSave") == 1) {
	        loggedIn = 3;
	        return 3;
	    } else {
	        if(Application.platform == RuntimePlatform.IPhonePlayer) {
	            loggedIn = 1;
	            return 1;
	        } else {
	            loggedIn = 2;
	            return 2;
	        }
	    }
	}
	
	public static void LogOut()
	{
	    PlayerPrefs.SetInt("CloudSave",1);
	    loggedIn = 3;
	}
}
