/*
 * Reports how far a character's ongoing interactions have progressed. On each update it finds the
 * owner object and its InteractionSystem, caching both, and takes that system's effector array. It
 * then writes the smallest positive progress among effectors currently in an interaction into
 * Progress, or 1 if none qualifies.
 */
using RootMotion.FinalIK;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Final IK")]
    [Tooltip("Triggers an interaction with the InteractionSystem when character is in range of an InteractionTrigger.")]
    public class GetInteractionSystemProgress : FsmStateAction
    {
        public FsmOwnerDefault interactionSystem;
        public FsmFloat Progress;
        
        private GameObject intGO;
        private InteractionSystem intSys;

        /// <summary>
        /// Holds nine fresh effectors, one per listed body part, until OnUpdate first replaces it
        /// with the system's own array.
        /// </summary>
        InteractionEffector[] interactionEffectors = new InteractionEffector[] {
                new InteractionEffector(FullBodyBipedEffector.Body),
                new InteractionEffector(FullBodyBipedEffector.LeftFoot),
                new InteractionEffector(FullBodyBipedEffector.LeftHand),
                new InteractionEffector(FullBodyBipedEffector.LeftShoulder),
                new InteractionEffector(FullBodyBipedEffector.LeftThigh),
                new InteractionEffector(FullBodyBipedEffector.RightFoot),
                new InteractionEffector(FullBodyBipedEffector.RightHand),
                new InteractionEffector(FullBodyBipedEffector.RightShoulder),
                new InteractionEffector(FullBodyBipedEffector.RightThigh)
            };

        public override void Reset()
        {
            // Clearing both caches makes the next update look up the owner and its component
            // again.
            intGO = null;
            intSys = null;
        }

        public override void OnUpdate()
        {
            if (intGO == null)
            {
                intGO = Fsm.GetOwnerDefaultTarget(interactionSystem);
            }
            // The target lookup is retried every frame while it stays null.
            if (intGO == null)
            {
                return;
            }
            if (intSys == null)
            {
                intSys = intGO.GetComponent<InteractionSystem>();
            }
            if (intSys == null)
            {
                // Because intSys stays null, this warning repeats every frame until the component
                // appears.
                Debug.LogWarning("No InteractionSystem component found on " + intGO.name);
                return;
            }
            interactionEffectors = intSys.interactionEffectors;

            Progress.Value = GetMinActiveProgress();
        }
        public float GetMinActiveProgress()
        {
            // Starting at 1 means the result is 1 when no effector is in an interaction.
            var returnProgress = 1f;

            for (int effectorIndex = 0; effectorIndex < interactionEffectors.Length; effectorIndex++)
            {

                if (interactionEffectors[effectorIndex].inInteraction)
                {
                    float thisInteractionProgress = interactionEffectors[effectorIndex].progress;
                    // Zero progress is skipped, so active values 0, 0.4 and 0.7 give 0.4, and all
                    // zeros give 1.
                    if (thisInteractionProgress > 0f && thisInteractionProgress < returnProgress)
                    {
                        returnProgress = thisInteractionProgress;
                    }
                }
            }
            return returnProgress;
        }
    }
}
