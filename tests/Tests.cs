/*
 * Checks the PlayMaker actions against the stub InteractionSystem, with one fresh character per
 * test, since xUnit builds a new Tests instance for each fact. Helpers run an action the way the
 * example host does, place triggers along the x axis and read an effector by its enum index. Each
 * fact then asserts which effectors hold which object or what progress is read.
 */
using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PixelCrushers;
using RootMotion.FinalIK;
using UnityEngine;
using Xunit;
using static RootMotion.FinalIK.FullBodyBipedEffector;

public class Tests
{
	readonly GameObject character = new GameObject("Character");
	readonly InteractionSystem sys;

	public Tests() { sys = character.AddComponent<InteractionSystem>(); }

	InteractionEffector Effector(FullBodyBipedEffector type) => sys.interactionEffectors[(int)type];

	static InteractionObject Door() => new GameObject("Door").AddComponent<InteractionObject>();

	// Runs an action as the example host does: Fsm set, Reset, fields set, OnEnter.
	T Run<T>(T action, Action<T> set) where T : InteractionAction
	{
		action.Fsm = new Fsm { Owner = character };
		action.Reset();
		action.interactionSystem = new FsmOwnerDefault();
		set(action);
		action.OnEnter();
		return action;
	}

	void Start(GameObject target, params FullBodyBipedEffector[] effectors)
	{
		Run(new StartInteraction(), a => { a.interactionObject = new FsmOwnerDefault { GameObject = target }; a.effectorTypes = effectors; });
	}

	bool Trigger(bool canTrigger) => Run(new TriggerInteraction(), a => a.canTrigger = new FsmBool { Value = canTrigger }).Finished;

	/// <summary>
	/// Each trigger sits on its own door's object, so the returned object is the one that trigger
	/// would start.
	/// </summary>
	InteractionObject InRange(float x, params FullBodyBipedEffector[] effectors)
	{
		InteractionObject target = Door();
		InteractionTrigger trigger = target.gameObject.AddComponent<InteractionTrigger>();
		trigger.transform.position = new Vector3(x, 0f, 0f);
		trigger.interactionObject = target;
		trigger.effectors = effectors;
		sys.triggersInRange.Add(trigger);
		return target;
	}

	[Fact]
	public void StartInteractionStartsEachListedEffectorOnTheObjectAndNothingWithoutOne()
	{
		InteractionObject door = Door();
		Start(door.gameObject, LeftHand, RightHand);
		Assert.Same(door, Effector(LeftHand).interactionObject);
		Assert.Same(door, Effector(RightHand).interactionObject);

		// The wall has no InteractionObject component, and the left foot must stay idle.
		Start(new GameObject("Wall"), LeftFoot);
		Assert.False(Effector(LeftFoot).inInteraction);
	}

	[Fact]
	public void TriggerInteractionStartsTheClosestTriggerInRange()
	{
		// The character sits at the origin, so the distances are 5 and 1, and the second trigger,
		// index 1, is the closest.
		InRange(5f, LeftHand);
		InteractionObject near = InRange(1f, RightHand);
		Assert.True(Trigger(true));
		Assert.Same(near, Effector(RightHand).interactionObject);
		Assert.False(Effector(LeftHand).inInteraction);
	}

	[Fact]
	public void TriggerInteractionWithCanTriggerFalseDoesNothingAndDoesNotFinish()
	{
		InRange(1f, RightHand);
		Assert.False(Trigger(false));
		Assert.False(Effector(RightHand).inInteraction);
	}

	[Fact]
	public void TriggerInteractionStartsNothingWithNoTriggerInRangeOrBusyEffectors()
	{
		Trigger(true);
		Assert.DoesNotContain(sys.interactionEffectors, e => e.inInteraction);

		InteractionObject door = Door();
		Start(door.gameObject, RightHand);
		// The right hand is already busy with the first door, so this two-effector trigger is not
		// ready and neither hand changes.
		InRange(1f, LeftHand, RightHand);
		Trigger(true);
		Assert.Same(door, Effector(RightHand).interactionObject);
		Assert.False(Effector(LeftHand).inInteraction);
	}

	[Fact]
	public void ProgressIsTheLeastActiveProgressAndOneOnceAllHaveEnded()
	{
		GetInteractionSystemProgress action = new GetInteractionSystemProgress { Fsm = new Fsm { Owner = character } };
		action.Reset();
		action.interactionSystem = new FsmOwnerDefault();
		action.Progress = new FsmFloat();
		GameObject door = Door().gameObject;
		Start(door, RightHand);
		sys.Update(0.25f);
		// The right hand is at 0.25 when the left one starts at 0. The next 0.25 s update leaves
		// them at 0.5 and 0.25, so the least active progress is 0.25.
		Start(door, LeftHand);
		sys.Update(0.25f);
		action.OnUpdate();
		Assert.Equal(0.25f, action.Progress.Value);

		// One more second clamps both effectors to 1 and clears them. With no active effector,
		// progress reads 1.
		sys.Update(1f);
		action.OnUpdate();
		Assert.Equal(1f, action.Progress.Value);
	}

	[Fact]
	public void SaverRoundTripCarriesSomeDataAndAnEmptyStringKeepsIt()
	{
		SaverTemplate saver = new GameObject("Saver").AddComponent<SaverTemplate>();
		saver.data.someData = true;
		SaverTemplate loaded = new GameObject("Loaded").AddComponent<SaverTemplate>();
		loaded.ApplyData(saver.RecordData());
		Assert.True(loaded.data.someData);

		loaded.ApplyData("");
		Assert.True(loaded.data.someData);
	}
}
