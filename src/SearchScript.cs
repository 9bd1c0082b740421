using UnityEngine;

public class SearchScript : MonoBehaviour {

    public  Transform Search;

    // Use this for initialization
    void Start ()
    {

        // Iterating a Transform visits direct children only, not deeper descendants.
        foreach (Transform C in Search)
        {

            // Logs each child that has a box, capsule or sphere collider but no Rigidbody. A child
            // with several such colliders is logged once per collider.
            var SphereCollider = C.gameObject.GetComponent<BoxCollider>();

            if (SphereCollider)
            {
                var Rigidbody = C.gameObject.GetComponent<Rigidbody>();

                if (!Rigidbody)
                {

                    Debug.Log("DIRTY SCENE OBJECT" + C.gameObject.name);

                }

            }

            var SphereCollider2 = C.gameObject.GetComponent<CapsuleCollider>();

            if (SphereCollider2)
            {
                var Rigidbody = C.gameObject.GetComponent<Rigidbody>();

                if (!Rigidbody)
                 {

                    Debug.Log("DIRTY SCENE OBJECT" + C.gameObject.name);

                 }

            }

            var SphereCollider3 = C.gameObject.GetComponent<SphereCollider>();

            if (SphereCollider3)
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
