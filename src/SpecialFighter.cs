/*
 * Holds a special character's skin index, name, accuracy and power, set in the Inspector.
 */
using UnityEngine;

public class SpecialFighter : MonoBehaviour {
	

	public int SkinInt;
	public string SpecialName;

	public int Accuracy ;

  public  int Power ;



}
