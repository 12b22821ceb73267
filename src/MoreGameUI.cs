/*
 * Opens one of six fixed store pages in the device browser, chosen by the number a caller passes
 * to onClick.
 */
using UnityEngine;

public class MoreGameUI : MonoBehaviour {

    public GameObject[] game;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void onClick(int id)
    {
        // Ids 1 to 6 each map to one page through Application.OpenURL; any other id matches no
        // case and opens nothing.
        switch (id)
        {
            case 1:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelvolix.soku.main");
                break;
            case 2:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.remix.djnonstop.main");
                break;
            case 3:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.halloweencandy.main");
                break;
            case 4:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.cydavik.crazy.findball.main");
                break;
            case 5:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.zennovio.runfish.main");
                break;
            case 6:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelvolix.fruit.candylive.main");
                break;
        }
    }
}
