/*
 * Turns the customisation model about its vertical axis. Rotation sets the yaw to 180 plus
 * RotationV times 360, so 0.25 gives 270 degrees. It uses PlayerGO when the saved FemaleSelected
 * is 0 and PlayerGO_Female otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurnPlayerCustom : MonoBehaviour {
	public GameObject PlayerGO;
	public GameObject PlayerGO_Female;
	public GameObject PlayerPos;
	private RectTransform UI_Element;
	private float realx;

	// Use this for initialization
	void Start () {


	
	}
	

	public void Rotation(float RotationV) {
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("FemaleSelected") == 0) {
			PlayerGO.transform.eulerAngles = new Vector3 (5.631531f, 180f + RotationV * 360, 0);

				}else {
				PlayerGO_Female.transform.eulerAngles = new Vector3 (5.631531f, 180f + RotationV * 360, 0);
				}
		}
}
