/*
 * Handles hits on one enemy part. Collisions with objects whose tag is listed in EnemyManager.Tags
 * damage the player through the manager's BoxTrigger by a fixed amount per tag, spawn an effect
 * and push the object sideways. EnemyTakeDamage, which WeaponControl calls, lowers the manager's
 * HealthEnemy and spawns a score popup. Everything depends on the EnemyManager found in Start.
 */
using UnityEngine;

public class BoxTriggerEnemy : MonoBehaviour {
	public float Force = 400;
	public EnemyEmpty.TYPE_ENEMY mType;
	/// <summary>
	/// Found once in Start and the source of the health, the prefabs, the Tags and the BoxTrigger.
	/// The collision handler checks it for null, but EnemyTakeDamage does not.
	/// </summary>
	private EnemyManager _enemyManager;

	// Use this for initialization
	void Start () {
		_enemyManager = FindObjectOfType<EnemyManager> ();
		
	}
	
	// Update is called once per frame
	void Update () {



	}
	/// <summary>
	/// Lowers the shared HealthEnemy, then uses damage as the popup score at cv. The Vector2 widens
	/// to a Vector3 with z 0 for addEffectScore.
	/// </summary>
	public void EnemyTakeDamage(int damage,Vector2 cv){
		_enemyManager.HealthEnemy -= damage;
		addEffectScore (damage, cv);

	}
	private void addEffectScore(int score, Vector3 v)
	{
		// No popup appears when no score prefab is assigned. When the clone has a Point component,
		// that component gets the score, so a 25 damage hit sets point to 25.
		if (_enemyManager._scoreEffect != null)
		{
			GameObject clone =
				Instantiate(_enemyManager._scoreEffect, v, Quaternion.identity) as GameObject;
			Point point = clone.GetComponent<Point>();
			if (point != null)
			{
				point.point = score;

			}
		}
	}
	void OnCollisionEnter2D (Collision2D collision2D){
		// Every contact point is handled, so a collision reported with two contacts applies the
		// tag's damage, effect and push twice.
		for (int i = 0; i < collision2D.contacts.Length; i++) {
			ContactPoint2D contactPoint2D = collision2D.contacts [i];

			
			if (_enemyManager != null) {
				// The default Tags entries all differ, so at most one iteration matches the
				// collided object's tag.
				foreach (string tag in _enemyManager.Tags) {
					if (collision2D.gameObject.CompareTag (tag)) {
						// Damage per tag: Head and Hand 5, Arm and Leg 10, Hammer 15, Body 20,
						// Sword 25, DoulbeSword 40. Foot deals 0 but still spawns the effect. A
						// tag in Tags but not in this switch only gets the push below.
						switch (tag) {
						case "Head":
							_enemyManager._boxTrigger.PlayerTakeDamage (5, contactPoint2D.point);		
				Instantiate (_enemyManager._playerEffect, contactPoint2D.point, transform.rotation);
						
							break;
						case "Arm":
							_enemyManager._boxTrigger.PlayerTakeDamage (10, contactPoint2D.point);
				Instantiate (_enemyManager._playerEffect, contactPoint2D.point, transform.rotation);
						
							break;
						case "Body":
							_enemyManager._boxTrigger.PlayerTakeDamage (20, contactPoint2D.point);

					Instantiate (_enemyManager._playerEffect, contactPoint2D.point, transform.rotation);
						
							break;
						case "Leg":
							_enemyManager._boxTrigger.PlayerTakeDamage (10, contactPoint2D.point);
					Instantiate (_enemyManager._playerEffect, contactPoint2D.point, transform.rotation);
					
							break;
						case "Hand":
							_enemyManager._boxTrigger.PlayerTakeDamage (5, contactPoint2D.point);
					Instantiate (_enemyManager._playerEffect, contactPoint2D.point, transform.rotation);
					
							break;
						case "Foot":
							_enemyManager._boxTrigger.PlayerTakeDamage (0, contactPoint2D.point);
					Instantiate (_enemyManager._playerEffect, contactPoint2D.point, transform.rotation);
					
							break;
						case "Hammer":
							_enemyManager._boxTrigger.PlayerTakeDamage (15, contactPoint2D.point);
					Instantiate (_enemyManager._playerEffect, contactPoint2D.point, transform.rotation);
					
							break;
						case "Sword":
							_enemyManager._boxTrigger.PlayerTakeDamage (25, contactPoint2D.point);
					Instantiate (_enemyManager._playerEffect, contactPoint2D.point, transform.rotation);
					
							break;
						case "DoulbeSword":
							_enemyManager._boxTrigger.PlayerTakeDamage (40, contactPoint2D.point);
					Instantiate (_enemyManager._playerEffect, contactPoint2D.point, transform.rotation);
					
							break;
						}
					}
					// Force is added once per contact, for the listed tag the object carries.
					// Wall pushes are skipped.
					if (collision2D.gameObject.tag != "Wall" && collision2D.gameObject.tag == tag) {
						// The push follows the player's Horizontal axis. With Force 400 and an
						// axis of -0.5 the object gets 200 toward the left, and an axis of 0 gives
						// no push.
						collision2D.gameObject.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * Force * ETCInput.GetAxis ("Horizontal"));
					}
				}
			}
		}

	}

}
