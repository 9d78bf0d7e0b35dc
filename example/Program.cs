// Plays Unity's and PlayMaker's part: creates the objects, runs each action and prints what it did.
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PixelCrushers;
using RootMotion.FinalIK;
using UnityEngine;

static class Program
{
	static void Main()
	{
		GameObject character = new GameObject("Character");
		InteractionSystem sys = character.AddComponent<InteractionSystem>();
		// Owner is what an empty FsmOwnerDefault resolves to, so every action below given a new
		// FsmOwnerDefault() works on the character's InteractionSystem.
		Fsm fsm = new Fsm { Owner = character };

		GameObject door = new GameObject("Door");
		door.AddComponent<InteractionObject>();
		StartInteraction start = new StartInteraction { Fsm = fsm };
		start.Reset();
		start.interactionSystem = new FsmOwnerDefault();
		start.interactionObject = new FsmOwnerDefault { GameObject = door };
		start.effectorTypes = new[] { FullBodyBipedEffector.LeftHand, FullBodyBipedEffector.RightHand };
		start.OnEnter();
		Print("StartInteraction", sys);

		GetInteractionSystemProgress progress = new GetInteractionSystemProgress { Fsm = fsm };
		progress.Reset();
		progress.interactionSystem = new FsmOwnerDefault();
		progress.Progress = new FsmFloat();
		// Two frames of 0.25 s each take both hands from 0 to 0.5, so neither hand has ended yet.
		Frames(2, sys, progress);

		InteractionTrigger pedal = new GameObject("Pedal").AddComponent<InteractionTrigger>();
		pedal.transform.position = new Vector3(1f, 0f, 0f);
		pedal.interactionObject = pedal.gameObject.AddComponent<InteractionObject>();
		pedal.effectors = new[] { FullBodyBipedEffector.RightFoot };
		// The stub system never fills triggersInRange itself, so the host adds the pedal by hand.
		// As the only entry, it is what GetClosestTriggerIndex picks.
		sys.triggersInRange.Add(pedal);
		TriggerInteraction trigger = new TriggerInteraction { Fsm = fsm };
		trigger.Reset();
		trigger.interactionSystem = new FsmOwnerDefault();
		trigger.canTrigger = new FsmBool { Value = true };
		trigger.OnEnter();
		Print("TriggerInteraction", sys);
		// The hands go to 0.75 and then 1, where they are cleared. The right foot, started at 0,
		// goes 0.25, 0.5, 0.75 and is still active.
		Frames(3, sys, progress);

		SaverTemplate saver = new GameObject("Saver").AddComponent<SaverTemplate>();
		saver.data.someData = true;
		string saved = saver.RecordData();
		SaverTemplate loaded = new GameObject("Loaded").AddComponent<SaverTemplate>();
		loaded.ApplyData(saved);
		Debug.Log("SaverTemplate: recorded " + saved + ", loaded someData = " + loaded.data.someData);
	}

	static void Print(string action, InteractionSystem sys)
	{
		string active = "";
		// Casting the index back to the enum works because interactionEffectors is built in
		// FullBodyBipedEffector order.
		for (int i = 0; i < sys.interactionEffectors.Length; i++)
		{
			InteractionEffector e = sys.interactionEffectors[i];
			// inInteraction guards the name lookup, since an idle effector's interactionObject is
			// null.
			if (e.inInteraction) active += " " + (FullBodyBipedEffector)i + " on " + e.interactionObject.gameObject.name + ";";
		}
		Debug.Log("After " + action + ":" + active);
	}

	// Each frame: the InteractionSystem's update, then the progress action's.
	static void Frames(int count, InteractionSystem sys, GetInteractionSystemProgress progress)
	{
		for (int frame = 0; frame < count; frame++)
		{
			// Update runs before OnUpdate, so the printed progress already includes this frame's
			// 0.25 s.
			sys.Update(0.25f);
			progress.OnUpdate();
			Debug.Log("GetInteractionSystemProgress: Progress = " + progress.Progress.Value);
		}
	}
}
