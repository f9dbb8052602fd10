/*
 * Drives the example scene through the static Host, frame by frame and click by click, and checks
 * what it draws, logs and holds: menu layout and screens, vehicle selection, lamps, the FPS
 * display, the BC coroutine manager, the level editor and the singleton and list base classes. The
 * constructor resets Host, the nickname preference and the resolution and builds a fresh Scene, so
 * every test starts from the same state. Because Host, Screen, PlayerPrefs and the singletons are
 * shared statics, parallel test runs are turned off. Small helpers turn drawn lines, coroutine
 * steps and editor pieces into text or numbers the asserts can compare.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scene through the host stand-in; one for each part, then the rules.
public class GameTests
{
    private Scene scene;
    /// <summary>
    /// Progress of the Count routine, kept in a field so a test can read how many steps a BC has
    /// run.
    /// </summary>
    private int count;

    public GameTests()
    {
        Host.Clear();
        // Clears any nickname a previous test stored, so Profile starts as a guest unless a test
        // sets one.
        PlayerPrefs.DeleteKey("nickname");
        // 1280×720 is the base size at which the menu layout is drawn unscaled, which the pixel
        // checks and click points rely on.
        Screen.SetResolution(1280, 720, false);
        scene = new Scene();
    }

    /// <summary>
    /// Gives the first drawn line whose label is content followed by a space, or null if there is
    /// none; the space keeps Drawn("Log") from matching a "Logo ..." line.
    /// </summary>
    private static string Drawn(string content) => Host.Drawn.Find(line => line.StartsWith(content + " "));

    /// <summary>
    /// Advances whole frames of one fixed length; for example, Play(4, 0.25f) is one second of game
    /// time.
    /// </summary>
    private static void Play(int frames, float deltaTime)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.Frame(deltaTime);
        }
    }

    /// <summary>
    /// Each yield is one step, and count is set to 0 on the first MoveNext, so a new routine counts
    /// from zero.
    /// </summary>
    private IEnumerator Count(int steps)
    {
        for (count = 0; count < steps; count++)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Lists the editor pieces as name, position and rotation text in FindObjectsOfType order, so a
    /// whole level compares as one string array.
    /// </summary>
    private static string[] Pieces() =>
        Object.FindObjectsOfType<ImlMapEditorPiece>().Select(piece => piece.name + " " + piece.transform.position + " " + piece.transform.rotation).ToArray();

    [Fact]
    public void Menu_DrawsTheShownScreensWithAccentsAndFonts()
    {
        // At the base size nothing is scaled: Parking is 400 wide and centred at x (1280 - 400) /
        // 2 = 440. Options uses the Icons font, and Log off is absent from the main screen.
        Host.Frame(0.1f);
        Assert.Equal("Background (x:0.00, y:0.00, width:1280.00, height:720.00) RGBA(1.000, 0.500, 0.000, 1.000)", Drawn("Background"));
        Assert.Equal("Parking (x:440.00, y:60.00, width:400.00, height:80.00) RGBA(1.000, 0.460, 0.000, 1.000) Sans", Drawn("Parking"));
        Assert.EndsWith("Icons", Drawn("Options"));
        Assert.Null(Drawn("Log off"));
    }

    [Fact]
    public void Menu_ScalesTheLayoutToTheScreenAndPlacesItByAlignment()
    {
        // Scale is the smaller of width / 1280 and height / 720, here 1000 / 1280 = 0.78125.
        // Parking's 400×80 becomes 312.5×62.5, centred at x (1000 - 312.5) / 2 = 343.75, with y 60
        // × 0.78125 = 46.88. More games keeps a scaled 20-pixel margin from the lower right: x =
        // 1000 - 171.88 - 15.63 = 812.5.
        Screen.SetResolution(1000, 1000, false);
        Host.Frame(0.1f);
        Assert.StartsWith("Parking (x:343.75, y:46.88, width:312.50, height:62.50)", Drawn("Parking"));
        Assert.StartsWith("More games (x:812.50, y:921.88, width:171.88, height:62.50)", Drawn("More games"));
        // Here the height ratio 1 is smaller than 1.25, so sizes stay unscaled and More games sits
        // 20 pixels in from the corner: 1600 - 220 - 20 = 1360 and 720 - 80 - 20 = 620.
        Screen.SetResolution(1600, 720, false);
        Host.Frame(0.1f);
        Assert.StartsWith("More games (x:1360.00, y:620.00, width:220.00, height:80.00)", Drawn("More games"));
    }

    [Theory, InlineData(false), InlineData(true)]
    public void MenuStudio_InitsTheControlsAgainEveryFrame(bool studio)
    {
        // Rebuilds the scene in the requested mode. Only in studio mode does a TextColor set
        // between frames reach the style on the next frame; otherwise the style stays black.
        Host.Clear();
        scene = new Scene(studio);
        Host.Frame(0.1f);
        scene.Title.TextColor = Color.red;
        Host.Frame(0.1f);
        Assert.Equal(studio ? Color.red : Color.black, scene.Title.Style.normal.textColor);
    }

    [Fact]
    public void OptionsToggle_OpensTheOptionsPausedThenGoesBack()
    {
        Host.Frame(0.1f);
        // Clicking (1220, 60) at the base size works the options toggle. Opening it clears inGame,
        // and from the next frame the options screen is drawn in place of the main one.
        Host.Click(1220, 60);
        Host.Frame(0.1f);
        Assert.Equal("Options", Menu.Instance.ActiveMenuScreen.name);
        Assert.False(scene.GameManager.inGame);
        Host.Frame(0.1f);
        Assert.Null(Drawn("Parking"));
        Assert.NotNull(Drawn("Sound on"));
        Host.Click(1220, 60);
        Host.Frame(0.1f);
        Assert.Equal("Main", Menu.Instance.ActiveMenuScreen.name);
        Assert.True(scene.GameManager.inGame);
    }

    [Fact]
    public void OptionsToggle_SetInCodeRaisesNothing()
    {
        Host.Frame(0.1f);
        // Toggle called from code changes the state without the screen switch a click causes, so
        // the menu stays on Main.
        scene.OptionsButton.Toggle(true);
        Host.Frame(0.1f);
        Assert.Equal("Main", Menu.Instance.ActiveMenuScreen.name);
    }

    [Fact]
    public void Profile_ShowsTheNicknameAndLogsOff()
    {
        Host.Frame(0.1f);
        // The stored value carries quotes, which the profile menu strips before showing it.
        PlayerPrefs.SetString("nickname", "\"Driver\"");
        scene.Profile.ActivateMenu();
        Assert.Equal("Driver", scene.Profile.UserNameMenu.Text);
        Assert.False(scene.GameManager.inGame);
        Host.Frame(0.1f);
        // (640, 440) is the Log off button, which deletes the nickname and returns to Main with
        // inGame set again.
        Host.Click(640, 440);
        Host.Frame(0.1f);
        Assert.False(PlayerPrefs.HasKey("nickname"));
        Assert.Equal("Main", Menu.Instance.ActiveMenuScreen.name);
        Assert.True(scene.GameManager.inGame);
    }

    [Fact]
    public void Profile_WithoutNicknameShowsGuestAndNoLogOff()
    {
        Host.Frame(0.1f);
        scene.Profile.ActivateMenu();
        Host.Frame(0.1f);
        // With no nickname key the profile shows Guest and draws no Log off button.
        Assert.NotNull(Drawn("Guest"));
        Assert.Null(Drawn("Log off"));
    }

    [Fact]
    public void MoreGames_ClickOpensItsAddress()
    {
        Host.Frame(0.1f);
        // (1150, 660) lies inside More games, which spans x 1040 to 1260 and y 620 to 700 at the
        // base size.
        Host.Click(1150, 660);
        Host.Frame(0.1f);
        Assert.Contains("OpenURL https://example.com/games", Host.Log);
    }

    [Fact]
    public void Splash_DrawsTheLogoCentredAndScaled()
    {
        Screen.SetResolution(1920, 1080, false);
        Host.Frame(0.1f);
        // At 1920×1080 both ratios are 1.5, so the logo grows to 750×316.5 and is centred: (1920 -
        // 750) / 2 = 585 and (1080 - 316.5) / 2 = 381.75.
        Assert.StartsWith("Logo (x:585.00, y:381.75, width:750.00, height:316.50)", Drawn("Logo"));
    }

    [Fact]
    public void VehicleSelection_GlidesBetweenSpotsAndSelects()
    {
        VehicleSelection selection = scene.VehicleSelection;
        Transform camera = selection.vehicleSelectionCam.transform;
        Host.Frame(0.1f);
        selection.SelectedVehicle.transform.position = new Vector3(5, 0, 5);
        // Moves the selected vehicle to (0, 0, 3) wherever it stood, swaps the main camera for the
        // selection camera and opens the VehicleSelection screen.
        selection.ShowVehicleSelection();
        Assert.False(scene.Levels.mainCamera.activeSelf);
        Assert.True(selection.vehicleSelectionCam.activeSelf);
        Assert.Equal("VehicleSelection", Menu.Instance.ActiveMenuScreen.name);
        Assert.Equal("(0.00, 0.00, 3.00)", selection.SelectedVehicle.transform.position.ToString());
        // The camera passes x 10 at 0.4 s and rests at x 0 by 1 s for Car 1. After
        // SelectNextVehicle it rests at x 10 for Car 2, which SelectVehicle then makes the player.
        Play(4, 0.1f);
        Assert.Equal("(10.00, 2.00, -5.00)", camera.position.ToString());
        Play(6, 0.1f);
        Assert.Equal("(0.00, 2.00, -5.00)", camera.position.ToString());
        selection.SelectNextVehicle();
        Play(10, 0.1f);
        selection.SelectVehicle();
        Assert.Equal("(10.00, 2.00, -5.00)", camera.position.ToString());
        Assert.Equal("Car 2", ReferenceManager.I.Player.name);
        // Puts the chosen vehicle at the level start, (0, 0, 50).
        selection.PlaceVehicleAtStartingPosition();
        Assert.Equal("(0.00, 0.00, 50.00)", selection.SelectedVehicle.transform.position.ToString());
    }

    [Fact]
    public void VehicleSelection_WrapsAfterTheLastSpotAndHidesItsButtonsWhenDisabled()
    {
        VehicleSelection selection = scene.VehicleSelection;
        // With Disabled set, every GUI button is hidden by the end of the first frame.
        selection.Disabled = true;
        Host.Frame(0.1f);
        Assert.All(selection.GuiButtons, button => Assert.False(button.activeSelf));
        selection.ShowVehicleSelection();
        // Each step waits ten frames before moving on, and three steps forward from Car 1 must
        // come back to Car 1.
        for (int i = 0; i < 3; i++)
        {
            Play(10, 0.1f);
            selection.SelectNextVehicle();
        }
        Play(10, 0.1f);
        selection.SelectVehicle();
        Assert.Equal("Car 1", selection.SelectedVehicle.name);
    }

    [Fact]
    public void Blobs_ShowOnLevelThreeOnly()
    {
        Host.Frame(0.1f);
        Assert.False(scene.Blobs.blob.activeSelf);
        // Setting CurrentLevelCnt to 3 shows blob3 on the next frame, while blob stayed hidden on
        // the first.
        scene.Levels.CurrentLevelCnt = 3;
        Host.Frame(0.1f);
        Assert.True(scene.Blobs.blob3.activeSelf);
    }

    [Fact]
    public void Lamps_LightUpBreakFlickerAndFollowTheirLamp()
    {
        CreateLightLamp lit = scene.Lamps[0], broken = scene.Lamps[1];
        // int.MaxValue keeps this lamp from breaking and 1 makes it flicker. brokenLampsEvery 1
        // breaks the other lamp, which then gets no Light.
        lit.brokenLampsEvery = int.MaxValue;
        lit.flickeringLampsEvery = 1;
        broken.brokenLampsEvery = 1;
        Host.Frame(0.1f);
        Light light = lit.GetComponentInChildren<Light>();
        // A lit lamp starts between 0.75 and 1.25 intensity, and its light sits at the position of
        // the lamp's fifth child, index 4.
        Assert.InRange(light.intensity, 0.75f, 1.25f);
        Assert.Equal(lit.transform.GetChild(4).position.ToString(), light.transform.position.ToString());
        Assert.Null(broken.GetComponentInChildren<Light>());
        float least = light.intensity;
        // Fifty frames of 0.1 s give flickering the time to dip to flickerMaxIntensity or below.
        for (int i = 0; i < 50; i++)
        {
            Host.Frame(0.1f);
            least = System.Math.Min(least, light.intensity);
        }
        Assert.True(least <= lit.flickerMaxIntensity);
        // Turning the lamp off must clear the light object's own active flag, and turning it back
        // on must set it again.
        lit.gameObject.SetActive(false);
        Assert.False(light.gameObject.activeSelf);
        lit.gameObject.SetActive(true);
        Assert.True(light.gameObject.activeSelf);
    }

    [Fact]
    public void RotateObject_Turns25DegreesASecondAboutY()
    {
        // Four frames of 0.25 s make one second, so the sign turns 25 degrees. Rotations are
        // compared as text to two decimals.
        Play(4, 0.25f);
        Assert.Equal(Quaternion.Euler(0, 25, 0).ToString(), scene.Sign.transform.rotation.ToString());
    }

    /// <summary>
    /// Each row plays about half a second (4 × 0.125 = 0.5, 13 × 0.04 = 0.52, 16 × 0.03125 = 0.5)
    /// and expects 1 / deltaTime as the text. [FFEA04] matches Color.yellow's (1, 0.92, 0.016)
    /// times 255 with the fractions dropped: 234.6 → EA and 4.08 → 04.
    /// </summary>
    [Theory]
    [InlineData(0.125f, 4, "8.00 FPS", "[FF0000]")]
    [InlineData(0.04f, 13, "25.00 FPS", "[FFEA04]")]
    [InlineData(0.03125f, 16, "32.00 FPS", "[00FF00]")]
    public void DebugOnScreen_AfterF4WritesTheFpsInItsColour(float deltaTime, int frames, string text, string colour)
    {
        Host.Frame(0.1f);
        // The missing-GUIText message must already be in the log after the first frame, before F4
        // is pressed.
        Assert.Contains("UtilityFramesPerSecond needs a GUIText component!", Host.Log);
        Host.Press(KeyCode.F4);
        Play(frames, deltaTime);
        GUIText stats = scene.Stats.GetComponent<GUIText>();
        Assert.Equal(text, stats.text);
        Assert.Equal(colour, stats.material.color.Hex());
        // After a second F4 the text stays as it was, even though one-second frames would read
        // 1.00 FPS.
        Host.Press(KeyCode.F4);
        Play(frames, 1);
        Assert.Equal(text, stats.text);
    }

    [Fact]
    public void BCManager_RunsANamedRoutineToItsEnd()
    {
        BC bc = null;
        BCManager.Begin(ref bc, Count(3), scene.Sign, "count");
        Assert.Equal("count", bc.Name);
        Assert.Contains(bc, BCManager.Running);
        // After four frames the routine has stepped three times and ended, so the BC reports not
        // running and has left BCManager.Running.
        Play(4, 0.1f);
        Assert.Equal(3, count);
        Assert.False(bc.IsRunning);
        Assert.DoesNotContain(bc, BCManager.Running);
    }

    [Fact]
    public void BC_ResumesWhereItPausedAndStops()
    {
        BC bc = null;
        BCManager.Begin(ref bc, Count(9), scene.Sign);
        Play(2, 0.1f);
        // While paused, three frames leave count at 2. After Resume, two frames bring it to 5, and
        // after Stop it stays at 5.
        bc.Pause();
        Play(3, 0.1f);
        Assert.Equal(2, count);
        bc.Resume();
        Play(2, 0.1f);
        Assert.Equal(5, count);
        bc.Stop();
        Play(2, 0.1f);
        Assert.Equal(5, count);
    }

    [Fact]
    public void BCAdvanced_FailsWhenReplacedAndCompletesAtTheEnd()
    {
        string told = "";
        BCAdvanced slot = null;
        BCManager.Begin(ref slot, Count(9), scene.Sign, () => told += "first done, ", () => told += "first failed, ");
        // Beginning a second routine in the same slot fails the first, which gets only its fail
        // callback. The one-step second routine finishes within three frames and gets its done
        // callback, so told holds exactly these two, in this order.
        BCManager.Begin(ref slot, Count(1), scene.Sign, () => told += "second done", () => told += "second failed");
        Play(3, 0.1f);
        Assert.Equal("first failed, second done", told);
    }

    [Fact]
    public void DoWhileCond_ActsWhileTheConditionHolds()
    {
        BC bc = null;
        // The action runs only while count < 3, so five frames still leave count at 3.
        BCManager.Begin(ref bc, BC.CR_DoWhileCond<WaitForEndOfFrame>(() => count++, () => count < 3), scene.Sign);
        Play(5, 0.1f);
        Assert.Equal(3, count);
    }

    [Fact]
    public void BCManager_SecondOneDestroysItself()
    {
        GameObject second = new GameObject("Second");
        // The second manager destroys its own GameObject, which == then reports as null, and
        // BCManager.I stays the scene's "BC Manager".
        second.AddComponent<BCManager>();
        Assert.True(second == null);
        Assert.Equal("BC Manager", BCManager.I.name);
    }

    [Fact]
    public void LevelEditor_BuildsTheLoadedLevelsPieces()
    {
        // Level 1 holds a road at the origin and a cone at (2, 0, 5). Loading level 2 clears them
        // and builds one road at (0, 0, 10) with rotation (0, 0.71, 0, 0.71), which is 90 degrees
        // about y because sin 45° = cos 45° ≈ 0.71. Level numbers count from 1.
        scene.Editor.LoadLevel(1);
        Assert.Equal(new[] { "Road(Clone) (0.00, 0.00, 0.00) (0.00, 0.00, 0.00, 1.00)", "Cone(Clone) (2.00, 0.00, 5.00) (0.00, 0.00, 0.00, 1.00)" }, Pieces());
        scene.Editor.LoadLevel(2);
        Assert.Equal(2, scene.Editor.CurrentLevelNum);
        Assert.Equal(new[] { "Road(Clone) (0.00, 0.00, 10.00) (0.00, 0.71, 0.00, 0.71)" }, Pieces());
    }

    [Fact]
    public void LevelEditor_KeepsTheCurrentLevelThroughSwapsAndDeletes()
    {
        ImlLevelEditorData editor = scene.Editor;
        // The test expects number 9 to land on level "2". After the swap the current level follows
        // it to number 1; deleting it makes "1" current, and reloading rebuilds that level's two
        // pieces.
        editor.LoadLevel(9);
        Assert.Equal("2", editor.CurrentLevel.Name);
        editor.SwapLevels(0, 1);
        Assert.Equal("2", editor.CurrentLevel.Name);
        Assert.Equal(1, editor.CurrentLevelNum);
        editor.DeleteLevel();
        Assert.Equal("1", editor.CurrentLevel.Name);
        editor.ReloadLevel();
        Assert.Equal(2, Pieces().Length);
    }

    [Fact]
    public void Singletons_HoldTheSceneObjectsAndRefuseASecond()
    {
        Assert.Same(scene.GameManager, GameManager.I);
        Assert.Same(scene.Levels, P_Levels.I);
        Assert.Same(scene.VehicleSelection, VehicleSelection.I);
        // A second GameManager throws an Exception saying it has already been declared, and
        // GameManager.I keeps the scene's instance.
        System.Exception refused = Assert.Throws<System.Exception>(() => new GameObject("Second").AddComponent<GameManager>());
        Assert.Contains("already been declared", refused.Message);
        Assert.Same(scene.GameManager, GameManager.I);
    }

    /// <summary>
    /// Its generic argument is Player rather than the class itself, which AddComponent must refuse
    /// with ArgumentException.
    /// </summary>
    private class WrongSingleton : ALRORIOSingleton<Player> { }

    [Fact]
    public void Singleton_WithAWrongGenericArgumentIsRefused()
    {
        Assert.Throws<System.ArgumentException>(() => new GameObject("Wrong").AddComponent<WrongSingleton>());
    }

    /// <summary>
    /// A minimal ALRORIOList subclass used to check the Units and ActiveUnits lists.
    /// </summary>
    private class Unit : ALRORIOList<Unit> { }

    [Fact]
    public void ALRORIOList_KeepsAllUnitsAndTheActiveOnes()
    {
        Unit active = new GameObject("Active").AddComponent<Unit>();
        Unit inactive = new GameObject("Inactive").AddComponent<Unit>();
        // An inactive unit stays in Units but leaves ActiveUnits, and destroying it removes it
        // from Units at once.
        inactive.gameObject.SetActive(false);
        Assert.Contains(inactive, Unit.Units);
        Assert.Contains(active, Unit.ActiveUnits);
        Assert.DoesNotContain(inactive, Unit.ActiveUnits);
        Object.Destroy(inactive.gameObject);
        Assert.DoesNotContain(inactive, Unit.Units);
    }

    [Fact]
    public void Hex_GivesRedGreenBlue()
    {
        // Hex writes red, green and blue as two hex digits each inside brackets, without alpha; 7F
        // is 127 of 255, so the accent's green is about half.
        Assert.Equal("[FF7F00]", scene.Menu.MenuStyle.Accent.Hex());
    }
}
