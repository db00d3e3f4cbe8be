using UnityEngine;

/// <summary>
/// Shows the quality level and the average frame rate, refreshed every updateInterval seconds.
/// </summary>
[System.Serializable]
public class FPSScript : MonoBehaviour {

	public float updateInterval = 0.5F;
	private float accum=0; // FPS accumulated over the interval
	private int frames=0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	private UILabel label;
	private  string qualityLevel = "";
	
	// Use this for initialization
	public virtual void Start () {
		// The name is resolved once. A quality value not listed leaves the label prefix empty.
		if(Locks.quality == Quality.Lowest) qualityLevel = "Lowest";
		else if(Locks.quality == Quality.Low) qualityLevel = "Low";
		else if(Locks.quality == Quality.Medium) qualityLevel = "Medium";
		else if(Locks.quality == Quality.High) qualityLevel = "High";
		else if(Locks.quality == Quality.Highest) qualityLevel = "Highest";
		label = GetComponent(typeof(UILabel)) as UILabel;
		timeleft = updateInterval;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		timeleft -= Time.deltaTime;
		// Dividing timeScale by deltaTime gives instantaneous frames per second. The interval
		// average is accum/frames, so 30 frames at 60 fps show "60".
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
		    // frames is at least 1 here, because it is incremented before this check.
		    label.text = qualityLevel+":"+""+(accum/frames).ToString("f0");
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
	public virtual void Main(){}
}
