/*
 * MenuMoreGamesButton subclass that adds nothing but an empty constructor.
 */
using UnityEngine;


public class MoreGamesImageMenu : MenuMoreGamesButton
{
	public MoreGamesImageMenu ()
	{
	}
}
