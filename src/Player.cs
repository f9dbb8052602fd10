using UnityEngine;

public class Player : MonoBehaviour
{
    public Vector3 startingPos;
    public Quaternion startingRot;

    void Awake()
    {
        // The pose the vehicle has in the scene is the one it returns to.
        startingPos = transform.position;
        startingRot = transform.rotation;
    }
}
