using UnityEngine;

//ALRORIO, die Basisklasse fuer alle eigenen Klassen

public class ALRORIO : MonoBehaviour {

    [HideInInspector]
    public Transform ThisT; //Dadurch kann man Transformationen wie in transform.your.. leichter aufrufen
    
    /// <summary>
    /// Caches transform once so subclasses can use ThisT.
    /// </summary>
    protected virtual void Awake()
    {
        //Die Transformationskomponente im Objekt wird eingelesen
        ThisT = transform;
    }


}
