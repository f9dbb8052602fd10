/*
 * Menu variant with a grid size and an empty gui hook that MenuScreen.Draw calls.
 */
using UnityEngine;

public class MenuStudio : Menu {

    public int gridSize = 5;

    public void gui() {
        
    }
}
