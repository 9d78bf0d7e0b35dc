/*
 * Runs a subclass's Action on an InteractionSystem when a PlayMaker state is entered. OnEnter
 * resolves the target through the Fsm, fetches the component, calls Action and then Finish. With
 * no target, or no InteractionSystem on it, OnEnter returns early, so neither Action nor Finish
 * runs.
 */
using UnityEngine;
using RootMotion.FinalIK;

namespace HutongGames.PlayMaker.Actions
{
	public abstract class InteractionAction : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(InteractionSystem))]
		[Tooltip("The object with the InteractionSystem component")]
		public FsmOwnerDefault interactionSystem;

		[Tooltip("The effectors to interact with")]
		public FullBodyBipedEffector[] effectorTypes;

		public override void Reset()
		{
			interactionSystem = null;
			effectorTypes = new FullBodyBipedEffector[0];
		}

		public override void OnEnter()
		{
			GameObject g = Fsm.GetOwnerDefaultTarget(interactionSystem);
			if (g == null) return;

			InteractionSystem sys = g.GetComponent<InteractionSystem>();

			if (sys == null) {
				Debug.LogWarning("No InteractionSystem component found on " + g.name);
				return;
			}

			Action(sys);
			Finish();
		}

		protected abstract void Action(RootMotion.FinalIK.InteractionSystem sys);
	}
}
