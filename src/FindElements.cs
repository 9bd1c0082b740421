using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

[ExecuteInEditMode] 
public class FindElements : MonoBehaviour
{
    public List<GameObject> BoxCollider2;
    public List<SkinnedMeshRenderer> BoxCollider3;
    public List<Image> AllImages;
    public List<Sprite> AllSprites;  

    #if UNITY_EDITOR
    void OnRenderObject()
    {
		BoxCollider2 = Resources.FindObjectsOfTypeAll<GameObject> ()
             .Where(x => x.GetComponent<SkinnedMeshRenderer>() != null).ToList ();



		BoxCollider3 = Resources.FindObjectsOfTypeAll<SkinnedMeshRenderer> ().ToList();

    }
    #endif
}
