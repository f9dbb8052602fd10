/*
 * Keeps a list of levels as a Unity asset, tracks the current one, and creates, deletes, reorders
 * and loads levels. The current level is held as an object reference, and its 1-based number is
 * found by searching the list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ImlLevelEditorData : ScriptableObject
{
    public const string VERSION = "1.8";

    [HideInInspector]
    public Level CurrentLevel;
    
    public List<Level> Levels = new List<Level>();
    public List<GameObject> MapPrefabs = new List<GameObject>();

    public int CurrentLevelNum
    {
        get
        {
            // IndexOf gives -1 when CurrentLevel is null or not in the list, so the number falls
            // back to 1; a level at index 2 reports 3.
            int i = Levels.IndexOf(CurrentLevel) + 1;
            return i == 0 ? 1 : i;
        }
    }
        
    public void LoadLevel(Level level)
    {
        CurrentLevel = level;
        CurrentLevel.Load(this);
    }

    public void CreateNewLevel()
    {
        var lvl = new Level((Levels.Count + 1).ToString());
        Levels.Add(lvl);
        
        Debug.Log("Creating Level: " + lvl.Name);

        if (CurrentLevel == null)
        {
            CurrentLevel = Levels.First();
        }
    }

    public void DeleteLevel()
    {
        Debug.Log("Deleting Level: " + CurrentLevel.Name);
        Levels.RemoveAt(CurrentLevelNum - 1);
        CurrentLevel = Levels.LastOrDefault();
    }

    internal void LoadLevel(int levelNum)
    {
        // The number is 1-based, and anything out of range loads the last level; passing 0 loads
        // the last of 3.
        levelNum--;
        if (levelNum < 0 || levelNum >= Levels.Count)
        {
            levelNum = Levels.Count - 1;
        }

        LoadLevel(Levels[levelNum]);
    }
    
    public void ReloadLevel()
    {
        LoadLevel(CurrentLevel);
    }

    public void SwapLevels(int a, int b)
    {
        // CurrentLevel stays the same object, so after the swap CurrentLevelNum follows it to its
        // new index.
        if (CurrentLevelNum == a+1)
        {
            CurrentLevel = Levels[a];
        }
        else if (CurrentLevelNum == b+1)
        {
            CurrentLevel = Levels[b];
        }
        
        Level tmp = Levels[a];
        Levels[a] = Levels[b];
        Levels[b] = tmp;
    }
}
