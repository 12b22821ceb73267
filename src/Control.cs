/*
 * Moves the player body with forces from ETCInput. Vertical presses give single pushes of Force,
 * and each unpaused frame adds a horizontal push of Speed scaled by the Horizontal axis.
 */
using UnityEngine;


public class Control : MonoBehaviour {
	public float Speed =10;
	public float Force = 10;
	private Rigidbody2D _rb;
	private GameManager _gameManager;

	// Use this for initialization
	void Start () {
		// Both values grow by a tenth per level, so level 1 turns 10 into 11 and level 5 turns 10
		// into 15.
		Force = Force + (Force * UserEmpty.level / 10);
		Speed = Speed + (Speed * UserEmpty.level / 10);
		_rb = GetComponent<Rigidbody2D> ();
		_gameManager = FindObjectOfType<GameManager> ();
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!GameManager.IsPause) {
			if (ETCInput.GetAxisPressedUp ("Vertical")) {
				ForceMove (Force);
			}
			if (ETCInput.GetAxisPressedDown ("Vertical")) {
				ForceMove (-Force);
			}
			Move ();
		}
	}
	private void ForceMove(float force){
		_rb.AddForce (Vector2.up * force);
	}
	private void Move(){

		_rb.AddForce (Vector2.right*Speed* ETCInput.GetAxis ("Horizontal"));
	}
}
