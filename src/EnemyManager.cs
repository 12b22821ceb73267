/*
 * Holds one enemy's shared health and effect prefabs. EnemyEmpty is a serializable record of id,
 * heart and type. HealthEnemy is lowered by BoxTriggerEnemy and checked every physics step, and
 * when it reaches zero _rootEnemy is destroyed with an effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnemyEmpty{
	public int id;
	public int heart;
	public TYPE_ENEMY mType;
	public EnemyEmpty(int id,int heart,TYPE_ENEMY type){
		this.id = id;
		this.heart = heart;
		this.mType = type;
	}
	public enum TYPE_ENEMY{NODE,BUA,KIEM,SONGDOAN}
}


public class EnemyManager : MonoBehaviour {

	public EnemyEmpty.TYPE_ENEMY mType;
	public int HealthEnemy = 10;
	public GameObject _playerEffect;
	public GameObject _rootEnemy;
	public GameObject _scoreEffect;
	public BoxTrigger _boxTrigger;
	public GUIManager _guiManager;

	public string[] Tags = new string[9] { "Head", "Body", "Arm", "Leg", "Hand", "Foot", "Hammer", "Sword" , "DoulbeSword"};

    // Use this for initialization
    void Start () {
		// Replaces the Inspector value: level 1 gives 820 and level 5 gives 900.
		HealthEnemy = 800 + UserEmpty.level * 20;
        _boxTrigger = FindObjectOfType<BoxTrigger>();
        _guiManager = FindObjectOfType<GUIManager>();

    }

    // Update is called once per frame
    void Update () {

    }
    
	private void FixedUpdate()
	{
		Debug.Log ("HealthEnemy: " + HealthEnemy);
		if (HealthEnemy <= 0) {
			HealthEnemy = 0;
			StartCoroutine (DestroyEnemy());
		}
	}
	IEnumerator DestroyEnemy(){
		// Once _rootEnemy is destroyed the null check skips the effect, even though FixedUpdate
		// keeps starting this coroutine while health stays 0.
		if (_rootEnemy != null) {
			
			Instantiate (_playerEffect, _rootEnemy.transform.position, transform.rotation);
			Destroy (_rootEnemy);
		}
		yield return new WaitForSeconds(2.5f);
	}
}
