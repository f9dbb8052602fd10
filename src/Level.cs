using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Level
{
    public string Name;
    public List<ImlLevelEditorPieceCache> Pieces = new List<ImlLevelEditorPieceCache>();

    public Level(string name)
    {
        Name = name;
    }

    /// <summary>
    /// Removes the pieces of the level loaded before, found by their ImlMapEditorPiece marker,
    /// then builds each cached piece from the map prefab of its name.
    /// </summary>
    public void Load(ImlLevelEditorData data)
    {
        foreach (ImlMapEditorPiece Old in Object.FindObjectsOfType<ImlMapEditorPiece>())
        {
            Object.Destroy(Old.gameObject);
        }
        foreach (ImlLevelEditorPieceCache Cache in Pieces)
        {
            GameObject Prefab = data.MapPrefabs.Find(p => p.name == Cache.Name);
            GameObject Piece = Object.Instantiate(Prefab, Cache.LocalPos, Quaternion.identity);
            Piece.transform.localEulerAngles = Cache.LocalEuler;
            Piece.transform.localScale = Cache.LocalScale;
            Piece.AddComponent<ImlMapEditorPiece>();
        }
    }
}
