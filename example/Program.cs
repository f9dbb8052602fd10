using System.Collections;
using System.Linq;
using UnityEngine;

// Plays a short session through the host stand-in, a step for each part, and prints what each changed.
Scene scene = new Scene();
int count = 0;
// The first frame calls Start on every behaviour that is on, so Menu collects its screens before
// Drawn is read. Drawn holds only the latest frame's calls.
Host.Frame(0.1f);
Show("Menu", Host.Drawn.ToArray());
// For 1000 by 1000, Menu.SetMatrix scales by min(1000/1280, 1000/720) = 0.78125, so the layout
// becomes 1000 by 562.5. Upper, middle and lower alignments then shift down by 0, 218.75 and
// 437.5.
Screen.SetResolution(1000, 1000, false);
Host.Frame(0.1f);
Show("Menu at 1000x1000", Host.Drawn.ToArray());
// At 1280 by 720, Menu.SetMatrix gives a scale of 1 and every offset is 0, so the layout rects
// used by the clicks below equal screen pixels.
Screen.SetResolution(1280, 720, false);

// The point (1220, 60) lies inside the options button's rect (1180, 20, 80, 80), and the click
// counts only during the next frame's OnGUI.
Host.Click(1220, 60);
Host.Frame(0.1f);
Show("Options opened", Menu.Instance.ActiveMenuScreen.name, "inGame " + scene.GameManager.inGame);
// A second click on the same rect toggles the options button back.
Host.Click(1220, 60);
Host.Frame(0.1f);
Show("Options closed", Menu.Instance.ActiveMenuScreen.name, "inGame " + scene.GameManager.inGame);

scene.Profile.ActivateMenu();
Show("Profile without nickname", scene.Profile.UserNameMenu.Text, "log off enabled " + scene.Profile.LogOffButton.enabled);
scene.Profile.ReturnMenu();
PlayerPrefs.SetString("nickname", "\"Driver\"");
scene.Profile.ActivateMenu();
Host.Frame(0.1f);
Show("Profile", scene.Profile.UserNameMenu.Text, "log off enabled " + scene.Profile.LogOffButton.enabled, "inGame " + scene.GameManager.inGame);
// The point (640, 440) lies inside the log off button's rect (540, 400, 200, 80). Its OnClick
// deletes nickname, so HasKey then prints False.
Host.Click(640, 440);
Host.Frame(0.1f);
Show("Profile logged off", "nickname kept " + PlayerPrefs.HasKey("nickname"), Menu.Instance.ActiveMenuScreen.name, "inGame " + scene.GameManager.inGame);

// The point (1150, 660) lies inside the more games control's rect (1040, 620, 220, 80), and
// Log.Last reads the latest logged line.
Host.Click(1150, 660);
Host.Frame(0.1f);
Show("More games", Host.Log.Last());
Show("Splash", Host.Drawn.Find(line => line.StartsWith("Logo")));

VehicleSelection selection = scene.VehicleSelection;
Transform camera = selection.vehicleSelectionCam.transform;
selection.ShowVehicleSelection();
Show("Vehicle selection shown", Menu.Instance.ActiveMenuScreen.name, "main camera " + scene.Levels.mainCamera.activeSelf, "camera " + camera.position);
// Ten frames of 0.1 s advance Time.time by one second.
Play(10, 0.1f);
Show("Camera after 1 s", camera.position);
selection.SelectNextVehicle();
Play(10, 0.1f);
selection.SelectVehicle();
Show("Selected", camera.position, selection.SelectedVehicle.name, "reference " + ReferenceManager.I.Player.name);
selection.PlaceVehicleAtStartingPosition();
Show("Placed at start", selection.SelectedVehicle.transform.position);

Show("Blobs on level 1", scene.Blobs.blob.activeSelf);
scene.Levels.CurrentLevelCnt = 3;
Host.Frame(0.1f);
Show("Blobs on level 3", scene.Blobs.blob.activeSelf);

foreach (CreateLightLamp lamp in scene.Lamps)
{
    Light light = lamp.GetComponentInChildren<Light>();
    Show(lamp.name, light == null ? "dark" : "light " + light.intensity.ToString("F2") + " at " + light.transform.position);
}
Light first = scene.Lamps[0].GetComponentInChildren<Light>();
float least = first.intensity, most = first.intensity;
// Forty frames of 0.1 s span 4 s, and the lowest and highest intensity are read after every frame.
for (int i = 0; i < 40; i++)
{
    Host.Frame(0.1f);
    least = System.Math.Min(least, first.intensity);
    most = System.Math.Max(most, first.intensity);
}
Show("Lamp 1 flickers over 4 s", "intensity from " + least.ToString("F2") + " to " + most.ToString("F2"));
scene.Lamps[0].gameObject.SetActive(false);
// Index 5 is the first child after Base, Pole, Arm, Head and Bulb, which Scene makes as children 0
// to 4.
Show("Lamp 1 off", "light on " + scene.Lamps[0].transform.GetChild(5).gameObject.activeSelf);

Show("Sign after " + Time.time.ToString("F1") + " s", scene.Sign.transform.rotation, "Euler(0, 25 a second) " + Quaternion.Euler(0, 25 * Time.time, 0));

Host.Press(KeyCode.F4);
// Sixteen frames of 1/32 s make half a second.
Play(16, 1 / 32f);
GUIText stats = scene.Stats.GetComponent<GUIText>();
Show("FPS", stats.text, stats.material.color, Host.Log.Find(line => line.Contains("GUIText")));

BC bc = null;
BCManager.Begin(ref bc, Count(5), scene.Sign, "count");
Show("Coroutine", "running list holds it " + BCManager.Running.Contains(bc));
Play(2, 0.1f);
bc.Pause();
Play(2, 0.1f);
Show("Coroutine paused", bc.Name + " at " + count, "running " + bc.IsRunning);
bc.Resume();
Play(5, 0.1f);
Show("Coroutine resumed", bc.Name + " at " + count, "running " + bc.IsRunning);
Show("Coroutine", "running list holds it " + BCManager.Running.Contains(bc));
BCAdvanced advanced = null;
BCManager.Begin(ref advanced, Count(9), scene.Sign, () => Show("Advanced first", "OnComplete"), () => Show("Advanced first", "OnFail"), "first");
BCManager.Begin(ref advanced, Count(1), scene.Sign, () => Show("Advanced second", "OnComplete"), () => Show("Advanced second", "OnFail"), "second");
Play(3, 0.1f);
BCManager.Begin(ref bc, BC.CR_DoWhileCond<WaitForEndOfFrame>(() => count++, () => count < 3), scene.Sign);
Play(5, 0.1f);
Show("Do while count < 3", count);

ImlLevelEditorData editor = scene.Editor;
editor.LoadLevel(1);
Show("Level " + editor.CurrentLevelNum, Pieces());
editor.LoadLevel(9);
Show("Level 9 loads level " + editor.CurrentLevelNum, Pieces());
editor.SwapLevels(0, 1);
editor.ReloadLevel();
Show("Swapped, level " + editor.CurrentLevel.Name + " is number " + editor.CurrentLevelNum, Pieces());
editor.DeleteLevel();
editor.CreateNewLevel();
Show("Deleted and created", string.Join(", ", editor.Levels.Select(level => level.Name)), "current " + editor.CurrentLevel.Name);

Show("Hex of the menu accent", scene.Menu.MenuStyle.Accent.Hex());

// Prints one line per value, each prefixed with the label, and prints nothing when no values are
// given.
static void Show(string label, params object[] values)
{
    foreach (object value in values)
    {
        System.Console.WriteLine(label + ": " + value);
    }
}

static void Play(int frames, float deltaTime)
{
    for (int i = 0; i < frames; i++)
    {
        Host.Frame(deltaTime);
    }
}

static string[] Pieces()
{
    // FindObjectsOfType returns only components on objects that are active in the hierarchy, so
    // pieces under an inactive parent are left out.
    return Object.FindObjectsOfType<ImlMapEditorPiece>().Select(piece => piece.name + " " + piece.transform.position + " " + piece.transform.rotation).ToArray();
}

// Sets the shared count to 0 on its first step and adds one per resumed step, so once the routine
// ends count equals steps, for example 5 after Count(5).
IEnumerator Count(int steps)
{
    for (count = 0; count < steps; count++)
    {
        yield return null;
    }
}
