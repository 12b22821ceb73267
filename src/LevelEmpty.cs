/*
 * A serializable pairing of a level number with an untyped ArrayList.
 */
using System;
using System.Collections;
[System.Serializable]

public class LevelEmpty  {
	public ArrayList mArrList;
	public int level;
	public LevelEmpty(int level,ArrayList arr){
		this.level = level;
		this.mArrList = arr;
	}
}
