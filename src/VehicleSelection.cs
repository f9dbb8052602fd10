/*
 * Runs the vehicle-choice screen. A dedicated camera glides between camPositions, and
 * currentVehicleIndex picks both the camera spot and the PlayableVehicles entry that SelectVehicle
 * stores in SelectedVehicle. Each move is a coroutine that first advances both indices, wrapping
 * to 0, and then lerps the camera.
 */
using System.Collections;
using UnityEngine;

public class VehicleSelection : ALRORIOSingleton<VehicleSelection>
{
    public void ShowVehicleSelection()
    {
        P_Levels.I.mainCamera.SetActive(false);
        P_Levels.I.vehicleSelectionCamera.SetActive(true);
        Menu.Instance.Activate("VehicleSelection");
        VehicleSelection.I.SelectedVehicle.transform.position = VehicleSelection.I.SelectedVehicle.GetComponent<Player>().startingPos;
        VehicleSelection.I.SelectedVehicle.transform.rotation = VehicleSelection.I.SelectedVehicle.GetComponent<Player>().startingRot;
        // With 3 positions this gives current 2 and next 0, so the camera travels from position 2
        // to position 0 and the indices become 0 and 1.
        this.currentVehicleIndex = this.camPositions.Length - 1;
        this.nextVehicleIndex = 0;
        this.SelectNextVehicle();
    }

    public void Start()
    {
        this.SelectVehicle();
        if (this.Disabled)
        {
            foreach (GameObject guiButton in this.GuiButtons)
            {
                guiButton.SetActive(false);
            }
        }
    }

    public void SelectVehicle()
    {
        // Uses the same index as camPositions, so every valid camera index must also be valid in
        // PlayableVehicles.
        this.SelectedVehicle = this.PlayableVehicles[this.currentVehicleIndex];
        ReferenceManager.I.RefreshRefrences();
    }

    public void PlaceVehicleAtStartingPosition()
    {
        this.SelectedVehicle.transform.position = P_Levels.I.startingPosition.position;
        this.SelectedVehicle.transform.rotation = P_Levels.I.startingPosition.localRotation;
    }

    private IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        // Runs on the first step, after the caller has already read the old indices for startPos
        // and endPos.
        this.SwitchToNextVehicle();
        float i = 0f;
        // camMoveSpeed acts as a duration in seconds: with 2, i grows by deltaTime/2 and reaches 1
        // after about 2 seconds, and Lerp clamps any overshoot onto endPos.
        float rate = 1f / time;
        while (i < 1f)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return new WaitForEndOfFrame();
        }
    }

    public void SelectNextVehicle()
    {
        base.StartCoroutine(this.MoveObject(this.vehicleSelectionCam.transform, this.camPositions[this.currentVehicleIndex].position, this.camPositions[this.nextVehicleIndex].position, this.camMoveSpeed));
    }

    private void SwitchToNextVehicle()
    {
        // Both indices wrap from the last camPositions index back to 0, so a pair that starts one
        // apart stays one apart.
        if (this.nextVehicleIndex >= this.camPositions.Length - 1)
        {
            this.nextVehicleIndex = 0;
        }
        else
        {
            this.nextVehicleIndex++;
        }
        if (this.currentVehicleIndex >= this.camPositions.Length - 1)
        {
            this.currentVehicleIndex = 0;
        }
        else
        {
            this.currentVehicleIndex++;
        }
    }

    [Tooltip("If disabled the menu Item is also automatically hidden")]
    public bool Disabled;

    [Tooltip("This is the camera used for the vehicle selection")]
    public GameObject vehicleSelectionCam;

    [Tooltip("this is the index of the current camera position within the Cam Positions array ALWAYS needs to be 0")]
    public int currentVehicleIndex;

    [Tooltip("This is the next vehicle index always need to be set to 1 more than current vehicle cam")]
    private int nextVehicleIndex = 1;

    [Tooltip("The speed from 0-1 we want the camera to move")]
    public float camMoveSpeed;

    [Tooltip("The positions of each camera, just use empty game objects ")]
    public Transform[] camPositions;

    [Tooltip("This is the vehicles you will put in there, make sure that each vehicle is a duplicate of the main vehicle, Rename it and save it as a seperate prefab, but also make sure that the vehicles in here are the" +
" ACTUAL vehicles the player will use")]
    public GameObject[] PlayableVehicles;

    [Tooltip("This is the currently selected vehicle")]
    public GameObject SelectedVehicle;

    [Tooltip("The GUI elements to hide")]
    public GameObject[] GuiButtons;

    private bool moving;
}
