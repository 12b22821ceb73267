using UnityEngine;

public class MiniMap : MonoBehaviour {
   

    private EnemyControl _enemyControl;
    public bool IsFollowEnemy;

    // Use this for initialization
    void Start () {
        // Binds to the first EnemyControl found at start; enabling IsFollowEnemy without one in
        // the scene throws every frame.
        _enemyControl = FindObjectOfType<EnemyControl>();
    }
	
	// Update is called once per frame
	void Update () {
        // Keeps the camera's own z so it stays at its depth while tracking x and y.
        if (IsFollowEnemy)
            transform.position = new Vector3(_enemyControl.transform.position.x, _enemyControl.transform.position.y,
                transform.position.z);
    }
}
