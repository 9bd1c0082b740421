using UnityEngine;

public class AddSortingLayerMesh : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		gameObject.GetComponent<SkinnedMeshRenderer>().sortingLayerID = 20;
	}
}
