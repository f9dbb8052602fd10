/*
 * Empty MonoBehaviour that BCManager attaches, pools and uses to run coroutines.
 */
using UnityEngine;

public class BCMB : MonoBehaviour
{
}
