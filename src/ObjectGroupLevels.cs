/*
 * A component whose only method, Start, is empty.
 */
using UnityEngine;

public class ObjectGroupLevels : MonoBehaviour {
  void Start () {
  }


}
