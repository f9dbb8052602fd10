/*
 * Holds the current level number, both cameras and the starting position.
 */
using UnityEngine;

public class P_Levels : ALRORIOSingleton<P_Levels> {

    public int CurrentLevelCnt;
    public GameObject mainCamera;
    public GameObject vehicleSelectionCamera;
    public Transform startingPosition;
}
