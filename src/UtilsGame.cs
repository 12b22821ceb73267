/*
 * Static helpers: the sound setting is stored as 1 or 0 under the PlayerPrefs key "sound" and
 * reads as off when never set.
 */
using UnityEngine;

public class UtilsGame : MonoBehaviour {

	
	void Start () {
		
	}
	
	
	void Update () {
		
	}
	public static void setSound (bool isSound) {
		int sound = 0;
		if (isSound) {
			sound = 1;
		}
		PlayerPrefs.SetInt("sound", sound);
	}
	public static bool isSound()
	{
		int sound = PlayerPrefs.GetInt ("sound", 0);	
		
		if (sound == 1) {
			return true;
		}

		return false;
	}
	public static int getRandom(int min, int max)
	{		
		return Random.Range(min, max);
	}

	//GLOBAL
	public static int initTimer()
	{
		// Level 5 gives 60 + 5*6 = 90.
		return 60 + UserEmpty.level*6;
	}
}
