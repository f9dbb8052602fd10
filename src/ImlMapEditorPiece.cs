/*
 * An empty component class that declares no fields or methods.
 */
using UnityEngine;

public class ImlMapEditorPiece : MonoBehaviour
{
}
