using UnityEngine;

/// <summary>
/// Orbits StartPoint around the Z axis at Angle degrees per second.
/// </summary>
public class RotateAround : MonoBehaviour
{

    public float Angle = 100;
    public GameObject StartPoint;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // StartPoint must be assigned, or this throws every frame.
        transform.RotateAround(StartPoint.transform.position, Vector3.forward, Angle * Time.deltaTime);
    }
}
