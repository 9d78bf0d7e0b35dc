/*
 * PlayMaker action that, on entering its state, resolves the InteractionSystem on the owner target
 * and triggers the closest trigger the system reports, if canTrigger is true and that trigger's
 * effectors are ready.
 */
using System;
using UnityEngine;
using RootMotion.FinalIK;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Final IK")]
	[Tooltip("Triggers an interaction with the InteractionSystem when character is in range of an InteractionTrigger.")]
	public class TriggerInteraction : InteractionAction
	{
		[Tooltip("Can this InteractionSystem be triggered?")]
		public FsmBool canTrigger;
		/// <summary>
		/// Cached across entries and cleared only by Reset, so a changed target keeps the old
		/// object.
		/// </summary>
		GameObject intGO = null;
		RootMotion.FinalIK.InteractionSystem intSys = null;

		public override void Reset()
		{
			base.Reset();
			intGO = null;
			intSys = null;

			canTrigger = new FsmBool{UseVariable = true};
		}

		public override void OnEnter()
		{
			if (!canTrigger.Value)
			{
				// Returns without Finish, so the action stays unfinished.
				return;
			}

			if (intGO == null)
			{
				intGO = Fsm.GetOwnerDefaultTarget(interactionSystem);
			}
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
				Debug.LogWarning("No InteractionSystem component found on " + intGO.name);
				return;
			}

			Action(intSys);
			// Reached even when Action gave up early, so the state still finishes.
			Finish();
		}

		protected override void Action(RootMotion.FinalIK.InteractionSystem sys) {
			// Repeats the OnEnter check for calls that reach Action directly.
			if (!canTrigger.Value) {
				Debug.Log("Can trigger is set to false. Can not trigger interaction.");
				return;
			}
			int closestIndex = sys.GetClosestTriggerIndex();
			Debug.Log("Finding closest trigger character is in contact with.");

			// -1 means the character touches no trigger.
			if (closestIndex == -1)
			{
				Debug.Log("No interaction found, doing nothing.");
				return;
			}

			if (!sys.TriggerEffectorsReady(closestIndex)) {
				Debug.Log("Trigger effector is not ready, return.");
				return;
			}
			sys.TriggerInteraction(closestIndex, false);
			Debug.Log("Interaction successful.");
		}
	}
}
