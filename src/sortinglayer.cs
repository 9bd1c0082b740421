/*
 * Applies SortingLayerID once at start to this object's MeshRenderer and SkinnedMeshRenderer,
 * whichever are present. An object with neither is left unchanged.
 */
using UnityEngine;

public class Sortinglayer : MonoBehaviour
{
    public int SortingLayerID;

    void Start()
    {
        if (GetComponent<MeshRenderer>())
        {
            GetComponent<MeshRenderer>().sortingLayerID = SortingLayerID;
        }

        if (GetComponent<SkinnedMeshRenderer>())
        {
            GetComponent<SkinnedMeshRenderer>().sortingLayerID = SortingLayerID;
        }
    }
}
