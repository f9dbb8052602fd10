using UnityEngine;

/// <summary>
/// Base for behaviours that a menu control calls back through FireListener.
/// </summary>
public abstract class AMenuControlListener : MonoBehaviour {

    public abstract void FireListener();
}
