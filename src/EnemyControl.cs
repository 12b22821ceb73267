/*
 * Moves an enemy by forces. While a collider on PlayerLayerMask lies within Radius, the enemy
 * pushes toward the player each frame, and eight rays tested against Layer push it away from
 * nearby obstacles. FixedUpdate sets DefinePlayer, which Update reads after RaycastCheck, and
 * nothing in Update runs while GameManager.IsPause is set. The four axis rays are timed by
 * DelayForResearch, while the four diagonal rays are tested every frame.
 */
using UnityEngine;

public class EnemyControl : MonoBehaviour {

    public float Radius = 10;
    /// <summary>
    /// FixedUpdate writes this every physics step and Update reads it.
    /// </summary>
    public bool DefinePlayer;
    public LayerMask Layer;
    private Control _player;
    private Rigidbody2D _rigidbody2D;
    public float ForceValue = 1000;
    private Vector2 _directionToPlayer;
    public LayerMask PlayerLayerMask;
    public float DelayForResearch = 1;
    /// <summary>
    /// Time.time of the last axis-ray check. Because it starts at 0, the first check waits until
    /// Time.time reaches DelayForResearch.
    /// </summary>
    private float _timeToResearch;
    /// <summary>
    /// Length of the four diagonal rays, shorter than the 5-unit axis rays.
    /// </summary>
    private float distance = 2.5f;
    // Use this for initialization
    void Start () {
        _player = FindObjectOfType<Control>();
        _rigidbody2D = GetComponent<Rigidbody2D>();
		
	}
	private void FixedUpdate()
	{
        // OverlapCircle returns a collider, which converts to false when none on PlayerLayerMask
        // is inside Radius.
        DefinePlayer = Physics2D.OverlapCircle (transform.position, Radius, PlayerLayerMask);

    }
	void Update () {
        if (GameManager.IsPause)
        {
            return;
        }
        RaycastCheck();
        // The direction is recomputed each frame as a unit vector, so the chase force has size
        // ForceValue at any distance.
        _directionToPlayer = (_player.transform.position - transform.position).normalized;
        if (DefinePlayer)
        {
            _rigidbody2D.AddForce(_directionToPlayer * ForceValue);
        }		
	}
    private void RaycastCheck(){

        // White rays show all eight probes every frame in the editor, and a probe that hits is
        // redrawn in red.
        Debug.DrawRay(transform.position, Vector2.up * 5, Color.white);

        Debug.DrawRay(transform.position, Vector2.down * 5, Color.white);

        Debug.DrawRay(transform.position, Vector2.left * 5, Color.white);

        Debug.DrawRay(transform.position, Vector2.right * 5, Color.white);

        Debug.DrawRay(transform.position, (Vector2.up+ Vector2.left).normalized * distance, Color.white);
        Debug.DrawRay(transform.position, (Vector2.up + Vector2.right).normalized * distance, Color.white);

        Debug.DrawRay(transform.position, (Vector2.down + Vector2.left).normalized * distance, Color.white);
        Debug.DrawRay(transform.position, (Vector2.down + Vector2.right).normalized * distance, Color.white);

        // Axis probes run at most once per DelayForResearch seconds. With the default of 1, the
        // first check is on the first frame with Time.time at 1 or later, and the next comes at
        // least one second after that.
        if ((Time.time - _timeToResearch) >= DelayForResearch)
        {
            _timeToResearch = Time.time;
            // Layer decides what counts as an obstacle. A hit within 5 units above pushes the
            // enemy down with ForceValue, and the other three axes mirror this.
            if (Physics2D.Raycast(
                       transform.position,
                       Vector2.up,
                       5,
                       Layer))
            {
                _rigidbody2D.AddForce(Vector2.down * ForceValue);
                Debug.DrawRay(transform.position, Vector2.up * 5, Color.red);


            }


            if (Physics2D.Raycast(
                      transform.position,
                      Vector2.down,
                      5,
                      Layer))
            {
                _rigidbody2D.AddForce(Vector2.up * ForceValue);
                Debug.DrawRay(transform.position, Vector2.down * 5, Color.red);

            }

            if (Physics2D.Raycast(
                      transform.position,
                      Vector2.left,
                      5,
                      Layer))
            {
                _rigidbody2D.AddForce(Vector2.right * ForceValue);
                Debug.DrawRay(transform.position, Vector2.left * 5, Color.red);
            }

            if (Physics2D.Raycast(
                      transform.position,
                      Vector2.right,
                      5,
                      Layer))
            {
                _rigidbody2D.AddForce(Vector2.left * ForceValue);
                Debug.DrawRay(transform.position, Vector2.right * 5, Color.red);
            }
        }

        // Diagonal probes run every unpaused frame. Each hit pushes along the opposite diagonal,
        // normalized so the push has size ForceValue.
        if (Physics2D.Raycast(
                       transform.position,
                       (Vector2.up + Vector2.left).normalized,
                       distance,
                       Layer))
        {
            _rigidbody2D.AddForce(((Vector2.down + Vector2.right).normalized)* ForceValue);
            Debug.DrawRay(transform.position, (Vector2.up + Vector2.left).normalized * distance, Color.red);


        }


        if (Physics2D.Raycast(
                  transform.position,
                  (Vector2.up + Vector2.right).normalized,
                  distance,
                  Layer))
        {
            _rigidbody2D.AddForce(((Vector2.down + Vector2.left).normalized)* ForceValue);
            Debug.DrawRay(transform.position, (Vector2.up + Vector2.right).normalized * distance, Color.red);

        }

        if (Physics2D.Raycast(
                  transform.position,
                  (Vector2.down + Vector2.left).normalized,
                  distance,
                  Layer))
        {
            _rigidbody2D.AddForce(((Vector2.up + Vector2.right).normalized) * ForceValue);
            Debug.DrawRay(transform.position, (Vector2.down + Vector2.left).normalized * distance, Color.red);
        }

        if (Physics2D.Raycast(
                  transform.position,
                  (Vector2.down + Vector2.right).normalized,
                  distance,
                  Layer))
        {
            _rigidbody2D.AddForce(((Vector2.up + Vector2.left).normalized) * ForceValue);
            Debug.DrawRay(transform.position, (Vector2.down + Vector2.right).normalized * distance, Color.red);
        }
    }


}
