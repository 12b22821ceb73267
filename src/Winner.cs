using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Winner : MonoBehaviour {
	public GameObject star;
	public Image avatar;
	public Text tv_title, tv_name, tv_level, tv_diamond ,tv_timer;
	
	public GameObject FrameUser;
	// Use this for initialization
	void Start () {	
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Runs each time the winner screen is shown, so the texts refresh on every win.
	/// </summary>
	void OnEnable()
	{
		tv_title.text = "WINNER";
		if (UserEmpty.isLogin) {
			FrameUser.SetActive (true);

			if(avatar != null)
			{
				StartCoroutine(GetTexture(avatar));
			}
			if(tv_name != null)
			{
				tv_name.text =""+ UserEmpty.name;
			}
			if (tv_level != null)
			{
				tv_level.text =""+UserEmpty.level;
			}
			if (tv_timer != null)
			{
				tv_timer.text = "" + UserEmpty.timer;
			}
		} else {
			if(FrameUser != null)
			{
				FrameUser.SetActive(false);
			}
		}
		tv_level.text = "Level :" + UserEmpty.level;
		// Shows UserEmpty.timer against initTimer for this level, e.g. "Timer: 40/90" at level 5.
		tv_timer.text = "Timer: " + UserEmpty.timer + "/" + UtilsGame.initTimer();
		tv_diamond.text = "" + UserEmpty.mDiamod;
		// Full-screen ad on even levels only, shown 1.5 s after the screen opens.
		if (UserEmpty.level % 2 == 0)
			StartCoroutine (showFullScreen ());

		AudioManager.Instance.SoundWinner ();
	}
		
	IEnumerator showFullScreen()
	{
		yield return new WaitForSeconds (1.5f);
		StartAppAds.instance.showFullSceen ();
	}
	IEnumerator GetTexture(Image img)
	{		
		// Asks the Graph API for the user's large profile picture by UserEmpty.ID.
		WWW url = new WWW("https://graph.facebook.com/" + UserEmpty.ID +"/picture?type=large");
		Texture2D textFb2 = new Texture2D(128, 128, TextureFormat.DXT1, false);
		yield return url;
		       
		// The sprite spans the whole downloaded texture, with its pivot at the bottom-left corner.
		// Each read of url.texture makes a new texture, so it is read once.
		Texture2D texture = url.texture;
		img.sprite = Sprite.Create (texture, new Rect(0,0,texture.width, texture.height), Vector2.zero);

		url.LoadImageIntoTexture(textFb2);
		url.Dispose();
		Debug.Log("Working");
	}
	
}
