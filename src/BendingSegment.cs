/*
	This class holds data per manually assigned bending segment
*/
using UnityEngine;

/// <summary>
/// Serializable so that segments can be set up in the Unity inspector.
/// </summary>
[System.Serializable]
public class BendingSegment
{
	public  Transform								firstTransform;
	public  Transform								lastTransform;
	public  float									bendingMultiplier = 0.6f;
	public  float									maxAngleDifference = 30.0f;
	public  float									maxBendingAngle = 80.0f;
	public  float									responsiveness = 5.0f;
	public  float									thresholdAngleDifference;							// don't bend if the angle between current orientation and previous orientation is larger than this threshold
	
	// main data
	internal  float									angleH;
	/// <summary>
	/// Internal fields are not serialized by Unity, so they hold runtime state only and start empty
	/// on each load.
	/// </summary>
	internal  float									angleV;
	internal  Vector3								dirUp;
	internal  Vector3								referenceLookDir;
	internal  Vector3								referenceUpDir;
	internal  int 									chainLength;
	internal  Quaternion[]							origRotations;
}
