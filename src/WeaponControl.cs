/*
 * Runs an equipped weapon. While the game is unpaused, WeaponCountDownTime ticks down, and at zero
 * the object deactivates and clears every IsUse flag on GUIManager. A collision with an object
 * tagged as an enemy part calls EnemyTakeDamage on the BoxTriggerEnemy found in Start, spawns
 * HitEffect at the first contact and pushes the struck object along the Horizontal axis.
 */
using UnityEngine;

public class WeaponControl : MonoBehaviour {
    public string[] Tags = new string[6] { "HeadEn", "BodyEn", "ArmEn", "LegEn", "HandEn", "FootEn"};

    protected BoxTriggerEnemy BoxTriggerEnemy;
    public int Damage;
	public float Force;
    public GameObject HitEffect;
    public GameObject NonHitEffect;
    private GUIManager _guimanager;

public float WeaponCountDownTime = 30;
    // Use this for initialization
    void Start () {
        // Every hit is credited to this one BoxTriggerEnemy, whichever enemy object was struck.
        BoxTriggerEnemy = FindObjectOfType<BoxTriggerEnemy>();
        _guimanager = FindObjectOfType<GUIManager>();

    }
	
	// Update is called once per frame
	void Update () {
        if (!GameManager.IsPause)
        {
            // Counts seconds of unpaused play, so the default of 30 runs out after 30 unpaused
            // seconds.
            WeaponCountDownTime -= Time.deltaTime;
            if (WeaponCountDownTime <= 0)
            {
                WeaponCountDownTime = 0;
                // Deactivating the object stops further Updates, which leaves WeaponCountDownTime
                // at 0.
                gameObject.SetActive(false);
                _guimanager.IsUseHammer = false;
                _guimanager.IsUseSword = false;
                _guimanager.IsUseDSword = false;
                _guimanager.IsUseShield = false;
            }
        }
    }
    void OnCollisionEnter2D(Collision2D collision2D)
    {
        foreach (string tag in Tags)
        {
            ContactPoint2D contactPoint2D = collision2D.contacts[0];
            // The tag strings all differ, so at most one iteration passes this check per
            // collision, and only the first contact point is used.
            if (collision2D.gameObject.tag == tag)
            {



                // Every case deals the same Damage and spawns the same HitEffect; the tag only
                // decides whether the hit counts.
                switch (tag)
                {
                    
                    case "HeadEn":
                        BoxTriggerEnemy.EnemyTakeDamage(Damage, contactPoint2D.point);
                        Instantiate(HitEffect, contactPoint2D.point, transform.rotation);

                        break;
                    case "ArmEn":
                        BoxTriggerEnemy.EnemyTakeDamage(Damage, contactPoint2D.point);
                        Instantiate(HitEffect, contactPoint2D.point, transform.rotation);

                        break;
                    case "BodyEn":
                        BoxTriggerEnemy.EnemyTakeDamage(Damage, contactPoint2D.point);
                        Instantiate(HitEffect, contactPoint2D.point, transform.rotation);

                        break;
                    case "LegEn":
                        BoxTriggerEnemy.EnemyTakeDamage(Damage, contactPoint2D.point);
                        Instantiate(HitEffect, contactPoint2D.point, transform.rotation);

                        break;
                    case "HandEn":
                        BoxTriggerEnemy.EnemyTakeDamage(Damage, contactPoint2D.point);
                        Instantiate(HitEffect, contactPoint2D.point, transform.rotation);

                        break;
                    case "FootEn":
                        BoxTriggerEnemy.EnemyTakeDamage(Damage, contactPoint2D.point);
                        Instantiate(HitEffect, contactPoint2D.point, transform.rotation);

                        break;
                }
                    // The push is Force times the Horizontal axis, so an axis of 0 gives none and
                    // a negative axis pushes left.
                    collision2D.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * Force * ETCInput.GetAxis("Horizontal"));

            }
        }
    }

}
