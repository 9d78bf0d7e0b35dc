// Plain stand-in for the PlayMaker FSM host: action attributes, FSM variables, the FSM and its actions.
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class ActionCategoryAttribute : Attribute { public ActionCategoryAttribute(string category) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string text) { } }
	public class RequiredFieldAttribute : Attribute { }
	public class CheckForComponentAttribute : Attribute { public CheckForComponentAttribute(Type type) { } }

	public class FsmBool { public bool UseVariable, Value; }
	public class FsmFloat { public float Value; }
	public class FsmOwnerDefault { public GameObject GameObject; }

	public class Fsm
	{
		public GameObject Owner;

		/// <summary>
		/// There is no owner option here: a set GameObject wins, otherwise Owner. PlayMaker's
		/// FsmOwnerDefault chooses by its owner option instead.
		/// </summary>
		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			if (ownerDefault == null) return null;
			return ownerDefault.GameObject ?? Owner;
		}
	}

	public abstract class FsmStateAction
	{
		public Fsm Fsm;
		public bool Finished;

		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public virtual void OnUpdate() { }
		public void Finish() { Finished = true; }
	}
}
