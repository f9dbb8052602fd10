/*
 * RefreshRefrences reads the Player off the vehicle that VehicleSelection.I has selected.
 */
using UnityEngine;

public class ReferenceManager : ALRORIOSingleton<ReferenceManager> {

    public Player Player;

    public void RefreshRefrences()
    {
        Player = VehicleSelection.I.SelectedVehicle.GetComponent<Player>();
    }
}
