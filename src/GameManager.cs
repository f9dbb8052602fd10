/*
 * Holds the inGame flag, on a component built on ALRORIOSingleton.
 */
using UnityEngine;

public class GameManager : ALRORIOSingleton<GameManager> {

    public bool inGame;
}
