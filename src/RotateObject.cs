/*
 * Spins the object about its local Y axis at rotateSpeed degrees per second, which Start resets to
 * 25.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour
{
    private void Start()
    {
        this.rotateSpeed = 25f;
    }

    public void Update()
    {
        base.transform.Rotate(0f, this.rotateSpeed * Time.deltaTime, 0f);
    }

    public float rotateSpeed = 25f;
}
