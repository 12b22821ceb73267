/*
 * Loads an ad at start; on Escape release, quits unless StartApp reports the back press handled.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
	void Start ()
	{
		StartApp.StartAppWrapper.loadAd ();
	}
	
	void Update ()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(StartApp.StartAppWrapper.onBackPressed(gameObject.name) == false)
				exit();
		}
	}
	
	void exit()
	{
		Application.Quit();
	}
}
