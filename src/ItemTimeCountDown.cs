using UnityEngine;

public class ItemTimeCountDown : MonoBehaviour
{
	private GUIManager _guiManager;
	public float STime = 30;
	// Use this for initialization
	void Start ()
	{
		_guiManager = FindObjectOfType<GUIManager>();
	}
	
	// Update is called once per frame
	void Update ()
	{

		STime -= Time.deltaTime;
		Debug.Log("STime: " + STime);
		// At zero the object hides itself and drops the shield. An inactive object gets no further
		// Update calls.
		if (STime <= 0) {
			STime = 0;
			this.gameObject.SetActive(false);
			_guiManager.IsUseShield = false;
		}else {
			this.gameObject.SetActive(true);
		}
	}
}
