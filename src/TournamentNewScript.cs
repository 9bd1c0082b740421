/*
 * Highlights one of three tour images by clearing its grey material, greys the other two and names
 * the choice in SellectionTxt; the panel is shown on Start.
 */
using ES2Internal;
using UnityEngine;
using UnityEngine.UI;

public class TournamentNewScript : MonoBehaviour {
	public GameObject TournamentPannelGO;
	public GameObject WorldTourGO;
	public GameObject BeachTourGO;
	public GameObject UrbanTourGO;
	
	public GameObject TournamentPannel;
	
	public Text SellectionTxt;
	
	public Material GrayMat;
	
	void Start () {
		TournamentPannelGO.SetActive(true);
	}
	
	/// <summary>
	/// Here 1 is the world tour and 3 the urban tour, the reverse of ShowProgress in Tournament;
	/// any other value changes nothing.
	/// </summary>
	public void SelectEvent(int TourInt){
		if(TourInt == 1){
			WorldTourGO.GetComponent<Image>().material = null;
			BeachTourGO.GetComponent<Image>().material = GrayMat;
			UrbanTourGO.GetComponent<Image>().material = GrayMat;
			SellectionTxt.text = "Wourld Tour";
		}
		if(TourInt == 2){
			WorldTourGO.GetComponent<Image>().material = GrayMat;
			BeachTourGO.GetComponent<Image>().material = null;
			UrbanTourGO.GetComponent<Image>().material = GrayMat;
			SellectionTxt.text = "Beach Tour";
		}
		if(TourInt == 3){
			WorldTourGO.GetComponent<Image>().material = GrayMat;
			BeachTourGO.GetComponent<Image>().material = GrayMat;
			UrbanTourGO.GetComponent<Image>().material = null;
			SellectionTxt.text = "Urban Tour";
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
