/*
 * Each frame sets the slider marker's x to StepValue (fixed at 175 in Start) × scrollbar value ×
 * 5, keeping y; a value of 0.4 gives 350.
 */
using System.Collections.Generic;
using UnityEngine;

public class NavigationBar : MonoBehaviour {

	public List<GameObject> NavObjects;
	public float StepValue;
	public GameObject SliderGO;

	public int StageInt;
	public RectTransform NavigationRect;


	public SnapScript snapScript;

	// Use this for initialization
	void Start () {
		StepValue = 175;
	}	
	// Update is called once per frame
	void Update () {
		SliderGO.GetComponent<RectTransform> ().anchoredPosition = new Vector2(StepValue*snapScript.scrollbar_Var.value*5, SliderGO.GetComponent<RectTransform>().anchoredPosition.y);
	}
}
