/*
 * Level controller singleton with no members beyond its ALRORIOSingleton base.
 */
using UnityEngine;

public class LevelController : ALRORIOSingleton<LevelController>
{
}
