/*
 * Sets up the failure screen on start: with lives left it hides the buy button and prompts a heart
 * respawn, otherwise it shows the buy button. It always plays the failure sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Failure : MonoBehaviour {

    Text _respawnTitle;
    GameObject _buyFailure;
	private StartAppAds startAds;
	// Use this for initialization
	void Start () {
       
         // GameObject.Find returns only active objects, so the button must be active when this
         // runs to be found.
         _buyFailure = GameObject.Find("btn_buy_failure");
         _respawnTitle = GameObject.Find("respawnTitle").GetComponent<Text>();

        if (UserEmpty.mLife > 0)
        {
            _buyFailure.SetActive(false);
            _respawnTitle.text = "Click heart respawn: ";
        }
        else
        {
            _respawnTitle.text = "Buy Heart! to respawn ";
            _buyFailure.SetActive(true);
        }

		// Every even level, level 0 included, shows a video ad after a 1.5 second delay.
		if (UserEmpty.level % 2 == 0) {
			StartCoroutine (showFullScreen());
		}
        AudioManager.Instance.SoundFailure();
    }

	IEnumerator showFullScreen() {
		yield return new WaitForSeconds (1.5f);
		StartAppAds.instance.showVideoQcoint ();
	}
    
	// Update is called once per frame
	void Update () {
	
	}
}
