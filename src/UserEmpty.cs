/*
 * Keeps the player's account in static fields and stores them in PlayerPrefs under keys made of
 * the account id plus a suffix. initUser and SaveUser cover the same seven counters; name, level
 * and the other fields are not written by these methods. initDateUser ties the methods together.
 * An unregistered id gets starting values saved. A known id is loaded, and when the stored day
 * differs from today it first receives a daily bonus that is saved.
 */
using System;
using UnityEngine;

public class UserEmpty{
	public static bool isLogin = false;
	public static string ID = "00000012";
	public static string  name = "Login";
	public static string avatar = string.Empty;
	public static int mLife = 10;
	public static int mDiamod = 0;
	public static int mHammer = 5;
	public static int mKiem = 3;
	public static int mSongDoan = 3;
	public static int mGiapSat = 3;
    public static int mClocked = 3;
    public static int level = 1;
	public static int timer;
	public static int intStar = 0;
	public static int heartMax;
	public static int heartCurrent;
	public static void initUser(string id){
		ID = id;
		// A missing key reads as 0, so an id that was never saved loads every counter as 0.
		mLife = PlayerPrefs.GetInt (id + "_LIFE");
		mDiamod = PlayerPrefs.GetInt (id + "_DIAMOD");
		mHammer = PlayerPrefs.GetInt(id + "_HAMMER") ;
		mKiem = PlayerPrefs.GetInt (id + "_KIEM");
		mSongDoan = PlayerPrefs.GetInt (id + "_SONGDOAN");
		mGiapSat = PlayerPrefs.GetInt (id + "_GIAP");
        mClocked = PlayerPrefs.GetInt(id + "_CLOCKED");
    }
	public static void SaveUser(string id){
		
		PlayerPrefs.SetInt (id + "_LIFE", mLife);
		PlayerPrefs.SetInt(id + "_DIAMOD", mDiamod);
		PlayerPrefs.SetInt(id + "_HAMMER", mHammer);
		PlayerPrefs.SetInt(id + "_KIEM", mKiem);
		PlayerPrefs.SetInt(id + "_SONGDOAN", mSongDoan);
		PlayerPrefs.SetInt(id + "_GIAP", mGiapSat);
        PlayerPrefs.SetInt(id + "_CLOCKED", mClocked);
        PlayerPrefs.Save ();

	}
	/// <summary>
	/// Sets fields only and leaves mClocked unchanged; nothing is stored until SaveUser runs.
	/// </summary>
	public static void setUser(string id, string user,int mlife,int diamond, int hammer, int kiem, int songdoan, int giap){
		ID = id;
		name = user;
		mLife = mlife;
		mDiamod = diamond;
		mHammer = hammer;
		mKiem = kiem;
		mSongDoan = songdoan;
		mGiapSat = giap;
		
	}
	public static void setDiamond(string id){
		
		PlayerPrefs.SetInt(id + "_DIAMOD", mDiamod);
		
		PlayerPrefs.Save ();
	}
	public static int getDiamond(string id){
		return PlayerPrefs.GetInt (id + "_DIAMOD");
	}
	public  static void setDate(int date){
		// The key comes from the static ID, not from a parameter, so ID must already hold the
		// account id.
		PlayerPrefs.SetInt (ID+ "_DATE", date);
		PlayerPrefs.Save ();
	}
	public static string getID(string id){
		// Returns null for an id that setID never stored, which is how initDateUser tells new
		// accounts from known ones.
		return PlayerPrefs.GetString ("ID_" + id, null);
	}
	public static void setID(string id){
		PlayerPrefs.SetString (  "ID_" + id,id);
		PlayerPrefs.Save ();
	}
	public static int  getDate(){
		return PlayerPrefs.GetInt (ID + "_DATE");
	}
	public static void initDateUser(string id){
		if (getID (id) != null) {
			initUser (id);
			// Only the day of the month is compared, so a stored 5 matches the 5th of any month,
			// while a stored 31 against today's 1 grants the bonus.
			int intdate = System.DateTime.Now.Day;
			int preDate = getDate ();
			if (intdate != preDate) {
				Debug.Log ("LOG: Ngay khac");
				// Diamonds rise by 250 and each item except mSongDoan rises by 2, so 100 diamonds
				// become 350. mLife is reset to 5 rather than raised.
				mDiamod += 250;
				mClocked += 2;
				mGiapSat += 2;
				mHammer += 2;
				mKiem += 2;
				mLife = 5;
				setDate (intdate);
				SaveUser (id);
				initUser (id);

			} else {
				Debug.Log ("LOG: Ngay giong nhau");
				initUser (id);
			}
		} else {
			// Stores the ID and today's date, so the next run finds the account and the bonus waits
			// for another day.
			Debug.Log ("LOG: Tài khoan moi");
			ID = id;
			setID (id);
			setDate (System.DateTime.Now.Day);
			mLife = 5;
			mDiamod = 500;
			mHammer = 5;
			mKiem = 5;
			mSongDoan = 3;
			mGiapSat = 3;
			mClocked = 3;
			SaveUser (id);
			initUser (id);
		}
	}
}
