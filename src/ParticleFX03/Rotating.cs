/*
 * Spins the object at rotationSpeed degrees per second; ForcedRotation applies that rate over a
 * given time in one step.
 */
using UnityEngine;

namespace ParticleFX03 {
	public class Rotating : MonoBehaviour {

		public Vector3 rotationSpeed = Vector3.zero;
		public Space relativeTo = Space.Self;


		private void Update () {
			transform.Rotate (rotationSpeed * Time.deltaTime, relativeTo);
		}

		public void ForcedRotation( float time )
		{
			transform.Rotate (rotationSpeed * time, relativeTo);
		}
	}
}
