using UnityEngine;

public class BackgroundRun : MonoBehaviour {
	public float speed = 0.5f;
	Renderer myRenderer;

	// Use this for initialization
	void Start () {
		myRenderer = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Offset comes from total game time, so speed 0.5 moves half a texture repeat per second.
		Vector2 newOffset = new Vector2(Time.time * speed, 0);
		myRenderer.material.mainTextureOffset = newOffset;
	}
}
