// Stand-in for FinalIK (RootMotion): the goalkeeper's IK components; nothing is solved.
using UnityEngine;

namespace RootMotion.FinalIK
{
    public enum FullBodyBipedEffector { Body, LeftShoulder, RightShoulder, LeftThigh, RightThigh, LeftHand, RightHand, LeftFoot, RightFoot }

    public class SolverManager : MonoBehaviour { }

    public class BipedIK : SolverManager { }

    public class InteractionObject : MonoBehaviour { }

    public class InteractionSystem : MonoBehaviour
    {
        public bool StartInteraction(FullBodyBipedEffector effector, InteractionObject interactionObject, bool interrupt)
        {
            return enabled && interactionObject != null;
        }

        /// <summary>
        /// Empty in this stub, whereas FinalIK resumes the paused interactions here.
        /// </summary>
        public void ResumeAll() { }
    }
}
