/*
 * Holds static pause and start flags read by GUIManager; its Start sets both true.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static bool IsPause;
    public static bool isStart;
    void Start()
    {
        isStart = true;
        OnPause();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPause()
    {
        IsPause = true;
    }
}
