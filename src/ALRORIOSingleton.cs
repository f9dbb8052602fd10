using UnityEngine;
using System;

//Dies ist die "Singleton-Klasse" ALRORIOSingleton
// Sie stellt sicher, dass nur ein Objekt von ihr selbst und ihren abgeleiteten Klassen existieren kann
// Der komplette Code ist generisch

public abstract class ALRORIOSingleton<T> : ALRORIO
    where T : MonoBehaviour {

    protected ALRORIOSingleton()
    {
    }

    public static T I //dadurch kann man zum Beispiel myBMBS.I.bla aufrufen
    {
        get;
        private set;
    }

    protected override void Awake()
    {
        base.Awake(); //Aufruf der ALRORIO Methodeninhalte

        // A second instance of the same type throws instead of replacing the first.
        if (I != null)
        {
            throw new Exception(this + " is instantiating a singleton that has already been declared, of type " + typeof(T));
        }

        // The cast fails to null when T is not the deriving class itself.
        I = this as T;
        if (I == null)
        {
            throw new ArgumentException(GetType() + " generic definition is incorrect! Check " + GetType() + ".cs!");
        }


    }
}
