using UnityEngine;

public class GravityControl : MonoBehaviour {
	private Rigidbody2D _rb;
	// Use this for initialization
	void Start () {
		_rb = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
		// Kinematic while paused, so gravity and forces stop moving the body until the pause ends.
		if (GameManager.IsPause) {
			_rb.isKinematic = true;
		}
		if (!GameManager.IsPause) {
			_rb.isKinematic = false;
		}
	}
}
