using UnityEngine;
using System.Collections.Generic;

public static class PoolerComponent<T> where T : Behaviour
{
    private static readonly Stack<T> Pooled = new Stack<T>();

    /// <summary>
    /// A pooled component, or null; those destroyed while pooled, as on a scene change, are skipped.
    /// </summary>
    public static T Get()
    {
        while (Pooled.Count > 0)
        {
            T Item = Pooled.Pop();
            if (Item != null)
            {
                return Item;
            }
        }
        return null;
    }

    public static void Pool(T item)
    {
        item.enabled = false;
        Pooled.Push(item);
    }
}
