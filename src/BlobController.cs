using UnityEngine;

public class BlobController : MonoBehaviour 
{
	public GameObject blob;
	public GameObject blob2;
	public GameObject blob3;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Checked every frame so the blobs follow level changes; a missing _GameManagers object
		// throws here.
		if(GameObject.Find("_GameManagers").GetComponent<P_Levels>().CurrentLevelCnt == 3)
		{
			blob.SetActive (true);
			blob2.SetActive (true);
			blob3.SetActive (true);
		}
		else
		{
			blob.SetActive (false);
			blob2.SetActive (false);
			blob3.SetActive (false);
		}


	}
}
