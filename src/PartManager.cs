/*
 * Hides the Items at start and shows them again through UsedItem. GravityZero and GravityStore
 * switch this object's child bodies between no gravity and a scale of 1.
 */
using UnityEngine;

public class PartManager : MonoBehaviour {
    Rigidbody2D[] _rb;
    private readonly int _gravitystore = 1;
    void Start()
    {
        // Captured once, so bodies added later are unaffected.
        _rb = gameObject.GetComponentsInChildren<Rigidbody2D>();

        foreach (GameObject item in Items)
        {

            item.SetActive(false);

        }
    }
    void UsedItem()
    {
        foreach (GameObject item in Items)
        {

            item.SetActive(true);

        }
    }
    public void GravityZero()
    {
        foreach (Rigidbody2D item in _rb)
        {

            item.gravityScale = 0;

        }
    }
    public void GravityStore()
    {
        foreach (Rigidbody2D item in _rb)
        {

            item.gravityScale = _gravitystore;

        }
    }
    public GameObject[] Items;
}
