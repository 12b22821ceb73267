using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Damage popup made by BoxTrigger and BoxTriggerEnemy, which set point before it starts.
/// </summary>
public class Point : MonoBehaviour {
	public int point;

	// Use this for initialization
	void Start () {
		// Shows the damage in the Text on this object.
		GetComponent<Text>().text = "" + point;
	}
}
