using UnityEngine;

/// <summary>
/// The in-game camera: while FollowBool is set it keeps its offset to the ball, and ResetCam puts
/// it back where it stood at the start.
/// </summary>
public class ReplayCams : MonoBehaviour {

	public bool FollowBool;
	public Transform BallTransform;
	private Vector3 StartPos;
	private Vector3 StartRotation;
	private Vector3 Offset;

	void Awake () {
		StartPos = transform.position;
		StartRotation = transform.eulerAngles;
		Offset = StartPos - BallTransform.position;
	}

	void Update () {
		if (FollowBool) {
			transform.position = BallTransform.position + Offset;
		}
	}

	public void ResetCam () {
		transform.position = StartPos;
		transform.eulerAngles = StartRotation;
	}
}
