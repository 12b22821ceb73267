/*
 * Copies counts from UserEmpty into UI text each physics step: every diamond label always, and
 * five item labels only in the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateCoint : MonoBehaviour {
	public Text[] tx_Qcoint;
	public Text[] txt_Item;

	void Start () {
	
	}
	
	void Update () {
	

	}
	
	void FixedUpdate () {

		if (tx_Qcoint != null)
		{
			for (int i = 0; i < tx_Qcoint.Length; i++) {
				if(tx_Qcoint[i] != null)
				{
					tx_Qcoint[i].text = "" + UserEmpty.mDiamod;
				}
			}
		}

		if (Application.loadedLevelName == "GamePlay" && txt_Item != null)
		{
			// Item slots are fixed by index 0 to 4, so the array needs at least five entries or
			// indexing throws.
			if (txt_Item[0] != null)
			{
				txt_Item[0].text = "" + UserEmpty.mHammer;
			}
			if (txt_Item[1] != null)
			{
				txt_Item[1].text = "" + UserEmpty.mKiem;
			}
			if (txt_Item[2] != null)
			{
				txt_Item[2].text = "" + UserEmpty.mSongDoan;
			}
			if (txt_Item[3] != null)
			{
				txt_Item[3].text = "" + UserEmpty.mGiapSat;
			}
			if (txt_Item[4] != null)
			{
				txt_Item[4].text = "" + UserEmpty.mClocked;
			}
		}
		
	}
}
