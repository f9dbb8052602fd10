using UnityEngine;
using System.Collections.Generic;

public abstract class ALRORIOList<T> : ALRORIO
       where T : ALRORIOList<T>
{

    protected ALRORIOList()
    {

    }

    public static List<T> Units //List enthaelt alle Objekte
    { get; private set; }
    public static List<T> ActiveUnits //alle aktiven Objekte
    { get; private set; }

    public static int Cnt //Anzahl aller Objekte
    {
        // Throws until the first instance has run Awake, because Units is still null.
        get { return Units.Count; }
    }

    protected override void Awake()
    {
        base.Awake();

        if (Units == null) //Wenn noch nicht abgespeichert, die List wird erstmalig angelegt
        {
            Units = new List<T>();
            ActiveUnits = new List<T>();
        }
        Units.Add((T)this); //Die Methodenaufrufer-Referenz wird in der List abgelegt
    }


    protected virtual void OnEnable() //wird bei jedem Start aufgerufen wenn das Objekt aktiviert wird
    {
        // Runs after Awake, so the lists already exist when the first object is enabled.
        ActiveUnits.Add((T)this);
    }

    protected virtual void OnDisable() //sobald das Objekt deaktiviert wird
    {
        ActiveUnits.Remove((T)this);

    }

    protected virtual void OnDestroy() //sobald das Objekt zerstoert wird
    {
        Units.Remove((T)this);
    }
}
