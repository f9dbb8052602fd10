using UnityEngine;

public class DebugOnScreen : MonoBehaviour
{
	private bool showStats = false;
	private float accum   = 0; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	
	public GUIText statsText;
	
	// Update interval in seconds
	public float updateInterval = 0.5f;
	
	
	// Use this for initialization
	void Start()
	{
		if(!GetComponent<GUIText>())
		{
			Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
		
		statsText = GetComponent<GUIText>();
	}
	
	// Update is called once per frame
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.F4)) {
			showStats = !showStats;
			if(statsText==null){
				statsText = GetComponent<GUIText>();
			}
		}
		if(showStats){
			timeleft -= Time.deltaTime;
			// Adds the frame rate for this frame, scaled by timeScale.
			accum += Time.timeScale/Time.deltaTime;
			++frames;
			// Interval ended - update GUI text and start new interval
			if( timeleft <= 0.0f )
			{
				
				// display two fractional digits (f2 format)
				float fps = accum/frames;
				string format = System.String.Format("{0:F2} FPS",fps);
				
				statsText.text = format;
				
				// Below 10 is shown red, below 30 yellow, otherwise green.
				if(fps < 10)
					statsText.material.color = Color.red;
				else
				{
					if(fps < 30)
						statsText.material.color = Color.yellow;
					else
						statsText.material.color = Color.green;
				}
				timeleft = updateInterval;
				// Counters reset only when the interval ends; while hidden they are not updated.
				accum = 0.0f;
				frames = 0;
			}
		}
	}
}
