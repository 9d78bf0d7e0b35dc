/*
 * PlayMaker action that finds the InteractionObject on a chosen GameObject and starts an
 * interaction with it on the given InteractionSystem, once for each effector type in
 * effectorTypes. A missing target returns silently, while a missing component logs a warning
 * first.
 */
using System;
using UnityEngine;
using RootMotion.FinalIK;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Final IK")]
	[Tooltip("Starts an interaction with the InteractionSystem")]
	public class StartInteraction : InteractionAction
	{
		[RequiredField]
		[CheckForComponent(typeof(InteractionObject))]
		[Tooltip("The object with the InteractionObject component")]
		public FsmOwnerDefault interactionObject;

		[Tooltip ("Can this interaction interrupt an ongoing interaction?")]
		public FsmBool interrupt;

		public override void Reset()
		{
			base.Reset();

			interactionObject = null;
			// A fresh FsmBool, not null, so interrupt.Value can be read in Action.
			interrupt = new FsmBool{UseVariable = true};
		}
		
		protected override void Action(RootMotion.FinalIK.InteractionSystem sys) {
			GameObject g = Fsm.GetOwnerDefaultTarget(interactionObject);
			if (g == null) return;
			
			// Find the InteractionObject component
			InteractionObject io = g.GetComponent<InteractionObject>();
			
			if (io == null) {
				Debug.LogWarning("No InteractionObject component found on " + g.name);
				return;
			}
			
			// Every effector gets the same object and interrupt flag; an empty effectorTypes
			// starts nothing.
			foreach (var etype in effectorTypes) {
				sys.StartInteraction(etype, io, interrupt.Value);
			}
		}
	}
}
