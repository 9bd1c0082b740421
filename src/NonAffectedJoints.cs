/*
	This class holds values for non affected joints
*/
using UnityEngine;

/// <summary>
/// Serializable so that entries can be edited inline in the Unity inspector.
/// </summary>
[System.Serializable]
public class NonAffectedJoints
{
	public  Transform								joint;
	public  float									effect;
}
