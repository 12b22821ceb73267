using UnityEngine;

public class PlayerManager : MonoBehaviour {	
	public GUIManager _guiManager;
	
	public GameObject _enemyEffect;
	public GameObject  _scoreEffect;
	
	public string[] Tags = new string[] {"HeadEn","BodyEn","ArmEn","LegEn","HandEn","FootEn","Hammer","Sword","DoulbeSword"};


	public float _Force = 500;

	// Use this for initialization
	void Start () {

		// Scales pushback by level, e.g. 500 at level 5 gives 6*500*5/10 = 1500.
		_Force = 6 * _Force * UserEmpty.level/10;
		_guiManager = FindObjectOfType<GUIManager>();
	}
	// Update is called once per frame
	void Update () {
		
	}
}
