/*
 * Shows a frames-per-second readout on this object's Text every updateInterval seconds. The text
 * is red below 10, yellow below 30 and green otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDFPS:MonoBehaviour
{
	public float updateInterval=0.5f;
	
	private float accum;
	
	private int frames;
	private float timeleft;
	
	void  Start (){
		timeleft = updateInterval;
	}
	
	void  Update (){
		timeleft -= Time.deltaTime;
		// Adds each frame's instantaneous rate, scaled by timeScale, and the total is later
		// divided by the frame count. For example, three frames of 0.02 s at timeScale 1 add up to
		// 150, which averages to 50.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if (timeleft <= 0.0)
		{
			float fps = accum/frames;
			string format = System.String.Format("FPS: {0:0.}",fps);
			gameObject.GetComponent<Text>().text = format;
			if(fps < 10)
				gameObject.GetComponent<Text>().color = Color.red;
			else
				if(fps < 30)
					gameObject.GetComponent<Text>().color = Color.yellow;
			else
				gameObject.GetComponent<Text>().color = Color.green;
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
