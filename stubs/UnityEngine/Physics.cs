// Stand-in for Unity's physics: bodies and colliders keep what they are told (velocity, forces); the
// physics engine is not rebuilt. A test or the host reports a hit by calling the script's own
// OnTriggerEnter/OnCollisionEnter; Physics.Raycast/Linecast hit nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        /// <summary>Every force added, in order.</summary>
        public readonly List<Vector3> Forces = new List<Vector3>();

        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }

        public void AddForce(Vector3 force) { Forces.Add(force); }
        public void AddRelativeForce(Vector3 force) { Forces.Add(transform.TransformDirection(force)); }
    }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    public class BoxCollider : Collider { }

    public class SphereCollider : Collider { }

    public class CapsuleCollider : Collider { }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }
}
