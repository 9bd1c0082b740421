// Stand-in for FinalIK (RootMotion): the goalkeeper's IK components; nothing is solved. The
// interaction system keeps the reaches it was asked to start, so the host and the tests can read them.
using System.Collections.Generic;
using UnityEngine;

namespace RootMotion.FinalIK
{
    public enum FullBodyBipedEffector { Body, LeftShoulder, RightShoulder, LeftThigh, RightThigh, LeftHand, RightHand, LeftFoot, RightFoot }

    public class SolverManager : MonoBehaviour { }

    public class BipedIK : SolverManager { }

    public class InteractionObject : MonoBehaviour { }

    public class InteractionSystem : MonoBehaviour
    {
        /// <summary>The reaches started, in order.</summary>
        public readonly List<KeyValuePair<FullBodyBipedEffector, InteractionObject>> Started = new List<KeyValuePair<FullBodyBipedEffector, InteractionObject>>();

        public bool StartInteraction(FullBodyBipedEffector effector, InteractionObject interactionObject, bool interrupt)
        {
            if (!enabled || interactionObject == null) return false;
            Started.Add(new KeyValuePair<FullBodyBipedEffector, InteractionObject>(effector, interactionObject));
            return true;
        }

        public void ResumeAll() { }
    }
}
