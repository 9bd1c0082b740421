/*
 * Checks scene objects once at startup: Start walks the children of Search and logs each child
 * that has a box, capsule or sphere collider but no Rigidbody.
 */
using UnityEngine;

public class SearchScript : MonoBehaviour {

    public  Transform Search;

    // Use this for initialization
    void Start ()
    {

        // Only immediate children are visited, and grandchildren are not checked. A child with two
        // collider kinds and no Rigidbody is logged once per kind, and its name is appended with
        // no separator.
        foreach (Transform C in Search)
        {

            var BoxCollider = C.gameObject.GetComponent<BoxCollider>();

            if (BoxCollider)
            {
                var Rigidbody = C.gameObject.GetComponent<Rigidbody>();

                if (!Rigidbody)
                {

                    Debug.Log("DIRTY SCENE OBJECT" + C.gameObject.name);

                }

            }

            var CapsuleCollider = C.gameObject.GetComponent<CapsuleCollider>();

            if (CapsuleCollider)
            {
                var Rigidbody = C.gameObject.GetComponent<Rigidbody>();

                if (!Rigidbody)
                 {

                    Debug.Log("DIRTY SCENE OBJECT" + C.gameObject.name);

                 }

            }

            var SphereCollider = C.gameObject.GetComponent<SphereCollider>();

            if (SphereCollider)
            {
                var Rigidbody = C.gameObject.GetComponent<Rigidbody>();

                if (!Rigidbody)
                {

                    Debug.Log("DIRTY SCENE OBJECT" + C.gameObject.name);

                }

            }

        }
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
