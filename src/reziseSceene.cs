/*
 * Scales the main camera's orthographic size once, in Awake, by the design aspect SetUpX/SetUpY
 * over the screen aspect. A 1080x1920 design on a 1080x2400 screen gives 0.5625 / 0.45 = 1.25.
 */
using UnityEngine;



public class reziseSceene : MonoBehaviour {

    public float SetUpX;
    public float SetUpY;

    private float Dif;

    private float DifUsed;

    // Use this for initialization
    void Awake ()
    {

        float fWidthRel = SetUpX / Camera.main.pixelWidth;

        float Dif = (float)Camera.main.pixelWidth / (float)Camera.main.pixelHeight;

        float fWidthRel2 = SetUpX / Camera.main.pixelHeight;

        float differnce = SetUpX / SetUpY ;

        Dif = differnce / Dif;

        Camera.main.orthographicSize = Camera.main.orthographicSize * Dif;

    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
