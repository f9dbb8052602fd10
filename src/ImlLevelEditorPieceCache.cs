/*
 * Serializable record of a piece's local transform, name and parking time.
 */
using UnityEngine;

[System.Serializable]
public class ImlLevelEditorPieceCache
{
    public Vector3Serializable LocalPos;
    public Vector3Serializable LocalEuler;
    public Vector3Serializable LocalScale;
    public string Name;
    public float TargetSpotTimeToPark;
}
