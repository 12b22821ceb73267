/*
 * Handles hits for this fighter. When a contact's collider carries a BoxTriggerEnemy and the
 * struck object has one of the PlayerManager's tags, it deals that tag's damage, spawns the hit
 * effect and pushes the object. PlayerTakeDamage takes hearts unless a shield is on. Both paths
 * use the PlayerManager found in Start. Hearts live in the shared static UserEmpty.heartCurrent.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxTrigger : MonoBehaviour {


	private PlayerManager _playerManager;

	private  static Dictionary<string, int > ac;

	// Use this for initialization
	void Start () {
		_playerManager = FindObjectOfType<PlayerManager>();
	}
	
	// Update is called once per frame
	void Update () {
		// PlayerTakeDamage can drive hearts below zero; this pulls them back to zero on the next
		// frame.
		if (UserEmpty.heartCurrent <= 0) {
			UserEmpty.heartCurrent = 0;
		}
			

	}


	public  void PlayerTakeDamage(int damage , Vector2 v)
	{
		// With no GUIManager, the call does nothing: no hearts are lost and no score effect
		// appears.
		if (_playerManager._guiManager != null) {

			// An active shield absorbs the whole hit, and the zeroed damage also skips the score
			// effect below.
			if (_playerManager._guiManager.IsUseShield) {
				
				damage = 0;
				
			}else
				UserEmpty.heartCurrent -= damage;
			if (damage > 0)
				addEffectScore(damage,v);
		}

	}

	private void addEffectScore(int score,Vector2 v)
	{
		if (_playerManager._scoreEffect != null) {
			// Subtracting (0,-3) moves the spawn 3 units up, so a hit at (2,1) shows its number at
			// (2,4).
			GameObject clone = Instantiate(_playerManager._scoreEffect,v-new Vector2(0,-3),transform.rotation) as GameObject;
			Point point = clone.GetComponent<Point>();
			if (point != null) {
				point.point = score;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D collision2D)
	{
		for (int i = 0; i < collision2D.contacts.Length; i++) {
			ContactPoint2D contactPoint2D = collision2D.contacts[i];
			// The enemy component comes from the contact's collider, while the tag checks below
			// use collision2D.gameObject.
			var _boxTriggerEnemy = contactPoint2D.collider.gameObject.GetComponent<BoxTriggerEnemy>();
			if (_boxTriggerEnemy != null) {
				foreach (string tags in _playerManager.Tags) {

					if (collision2D.gameObject.CompareTag(tags)) {

						Debug.Log("TAG: " + tags);

						// Damage per tag, for example BodyEn or Sword deals 40 and FootEn 5; every
						// case spawns the enemy effect at the contact point.
						switch (tags) {
						case "HeadEn":
							_boxTriggerEnemy.EnemyTakeDamage (10,contactPoint2D.point);
							Instantiate (_playerManager._enemyEffect, contactPoint2D.point, transform.rotation);
							break;
						case "ArmEn":
							_boxTriggerEnemy.EnemyTakeDamage (20,contactPoint2D.point);
							Instantiate (_playerManager._enemyEffect, contactPoint2D.point, transform.rotation);
							break;
						case "BodyEn":
							_boxTriggerEnemy.EnemyTakeDamage (40,contactPoint2D.point);
							Instantiate (_playerManager._enemyEffect, contactPoint2D.point, transform.rotation);
							break;
						case "LegEn":
							_boxTriggerEnemy.EnemyTakeDamage (10,contactPoint2D.point);
							Instantiate (_playerManager._enemyEffect, contactPoint2D.point, transform.rotation);
							break;
						case "HandEn":
							_boxTriggerEnemy.EnemyTakeDamage (10,contactPoint2D.point);
							Instantiate (_playerManager._enemyEffect, contactPoint2D.point, transform.rotation);
							break;
						case "FootEn":
							_boxTriggerEnemy.EnemyTakeDamage (5,contactPoint2D.point);
							Instantiate (_playerManager._enemyEffect, contactPoint2D.point, transform.rotation);
							break;
						case "Hammer":
							_boxTriggerEnemy.EnemyTakeDamage (25,contactPoint2D.point);
							Instantiate (_playerManager._enemyEffect, contactPoint2D.point, transform.rotation);
							
							break;
						case "DoulbeSword":
							_boxTriggerEnemy.EnemyTakeDamage (25,contactPoint2D.point);
							
							Instantiate (_playerManager._enemyEffect, contactPoint2D.point, transform.rotation);
							
							break;
						case "Sword":
							_boxTriggerEnemy.EnemyTakeDamage (40,contactPoint2D.point);
							
							Instantiate (_playerManager._enemyEffect, contactPoint2D.point, transform.rotation);
							
							break;

						}
					}
					// Runs once per contact, for the listed tag the object carries. Force follows
					// the horizontal joystick axis, so a released stick adds none. The hit object
					// needs a Rigidbody2D.
					if (collision2D.gameObject.tag !="Wall" && collision2D.gameObject.tag == tags)
					{
						collision2D.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * _playerManager._Force * ETCInput.GetAxis("Horizontal"));
						
					}
				}
				
			}
		}

	}


}
