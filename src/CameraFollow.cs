/*
 * Each frame, places the camera at a fixed X/Y offset from the Control object while keeping the
 * camera's own z.
 */
using UnityEngine;




public class CameraFollow : MonoBehaviour {

	Control _playerControl;
	EnemyControl _enemyControl;
	public bool IsFollowPlayer;
	public float XOffset;
	public float YOffset;

	void Start () {
		_playerControl = FindObjectOfType<Control>();
		_enemyControl = FindObjectOfType<EnemyControl>();


	}
	
	void Update () {
		// Any unpaused frame turns following on, and nothing here turns it off, so it keeps
		// following during later pauses.
		if (!GameManager.IsPause) {
			IsFollowPlayer = true;
		} 
		if (IsFollowPlayer) {
			transform.position = new Vector3(
				_playerControl.transform.position.x + XOffset,
				_playerControl.transform.position.y + YOffset,
				transform.position.z
			);
		}
			
	}

}
