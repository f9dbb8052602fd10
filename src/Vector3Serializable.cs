/*
 * Stores three floats in a serializable class and converts implicitly to and from Vector3, each
 * time building a new object.
 */
using UnityEngine;

[System.Serializable]
public class Vector3Serializable
{
    public Vector3Serializable(float x, float y, float z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    /// <summary>
    /// This parameterless constructor starts every component at zero.
    /// </summary>
    private Vector3Serializable() : this(0,0,0)
    {
    }

    public static implicit operator Vector3(Vector3Serializable v3S)
    {
        return new Vector3(v3S.X, v3S.Y, v3S.Z);
    }

    public static implicit operator Vector3Serializable(Vector3 v3)
    {
        return new Vector3Serializable(v3.x, v3.y, v3.z);
    }

    public float X;
    public float Y;
    public float Z;
}
