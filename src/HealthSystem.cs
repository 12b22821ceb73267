using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no state or logic. Player hearts are tracked in UserEmpty.heartCurrent.
/// </summary>
public class HealthSystem : MonoBehaviour {
	


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
