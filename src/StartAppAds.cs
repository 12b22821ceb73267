/*
 * Drives StartAppWrapper ads. Start initializes the wrapper and preloads either an offerwall or a
 * rewarded video with a listener, depending on isStartFull. Each show method shows the loaded ad,
 * then loads the next one.
 */
using StartApp;
using UnityEngine;
using UnityEngine.UI;

public class StartAppAds : MonoBehaviour {
	public bool isStartFull;
	int countStart;
	public static StartAppAds instance;
	// Use this for initialization
	void Start () {
		StartAppWrapper.init ();
		if (isStartFull == true) {
			StartAppWrapper.loadAd (StartAppWrapper.AdMode.OFFERWALL);
		} else {
			VideoListenerImplementation listener = new VideoListenerImplementation();
			StartAppWrapper.setVideoListener(listener);
			StartAppWrapper.loadAd (StartAppWrapper.AdMode.REWARDED_VIDEO);

		}
		instance = this;
	}

	// Update is called once per frame
	void Update () {
		if (isStartFull == true) {
			countStart++;
			// Fires on the 100th frame only, because the counter keeps climbing past 100.
			if (countStart == 100) {
				showFullSceen ();

			}
		}
	
	}
	public void showFullSceen(){
		StartAppWrapper.showAd ();
		StartAppWrapper.loadAd (StartAppWrapper.AdMode.FULLPAGE);
	}
	public void showVideoQcoint(){
		StartAppWrapper.showAd ();
		StartAppWrapper.setVideoListener (new VideoListenerImplementation ());
		StartAppWrapper.loadAd (StartAppWrapper.AdMode.REWARDED_VIDEO);
	}
	public class VideoListenerImplementation: StartAppWrapper.VideoListener {

	

		public void onVideoCompleted() {
			Debug.Log ("mDiamod: " + UserEmpty.mDiamod);
			// Each completed video adds 10 diamonds and writes the new total under the current
			// UserEmpty.ID.
			UserEmpty.mDiamod += 10;
			UserEmpty.setDiamond (UserEmpty.ID);
		}

	}
}
