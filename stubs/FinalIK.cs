// Small working replacement for Final IK's interaction system: no IK is solved, an interaction lasts one second and the host fills triggersInRange.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RootMotion.FinalIK
{
	public enum FullBodyBipedEffector { Body, LeftShoulder, RightShoulder, LeftThigh, RightThigh, LeftHand, RightHand, LeftFoot, RightFoot }

	public class InteractionObject : MonoBehaviour { }

	public class InteractionTrigger : MonoBehaviour
	{
		public InteractionObject interactionObject;
		public FullBodyBipedEffector[] effectors;
	}

	public class InteractionEffector
	{
		public InteractionObject interactionObject;
		public float progress;
		public bool inInteraction { get { return interactionObject != null; } }

		/// <summary>
		/// The effector argument is dropped here, unlike Final IK, where the effector keeps its
		/// type. In this stub an effector's type is only its index in interactionEffectors.
		/// </summary>
		public InteractionEffector(FullBodyBipedEffector effector) { }
	}

	public class InteractionSystem : MonoBehaviour
	{
		public InteractionEffector[] interactionEffectors = Array.ConvertAll(
			(FullBodyBipedEffector[])Enum.GetValues(typeof(FullBodyBipedEffector)), e => new InteractionEffector(e));
		public List<InteractionTrigger> triggersInRange = new List<InteractionTrigger>();

		public bool StartInteraction(FullBodyBipedEffector effectorType, InteractionObject interactionObject, bool interrupt)
		{
			InteractionEffector effector = interactionEffectors[(int)effectorType];
			if (effector.inInteraction && !interrupt) return false;
			effector.interactionObject = interactionObject;
			effector.progress = 0f;
			return true;
		}

		public int GetClosestTriggerIndex()
		{
			int closest = -1;
			for (int i = 0; i < triggersInRange.Count; i++)
				if (closest == -1 || Distance(i) < Distance(closest)) closest = i;
			return closest;
		}

		float Distance(int index)
		{
			return Vector3.Distance(transform.position, triggersInRange[index].transform.position);
		}

		public bool TriggerEffectorsReady(int index)
		{
			foreach (FullBodyBipedEffector effector in triggersInRange[index].effectors)
				if (interactionEffectors[(int)effector].inInteraction) return false;
			return true;
		}

		public void TriggerInteraction(int index, bool interrupt)
		{
			InteractionTrigger trigger = triggersInRange[index];
			foreach (FullBodyBipedEffector effector in trigger.effectors)
				StartInteraction(effector, trigger.interactionObject, interrupt);
		}

		public void Update(float deltaTime)
		{
			foreach (InteractionEffector effector in interactionEffectors)
			{
				if (!effector.inInteraction) continue;
				effector.progress = Math.Min(effector.progress + deltaTime, 1f);
				if (effector.progress >= 1f) effector.interactionObject = null;
			}
		}
	}
}
