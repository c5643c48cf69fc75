/*
 * Walks one player through a sequence of paired actions, one step at a time. A clone of the
 * current step is kept in currActionVar and updated every frame. The action fires an event
 * whenever the step's progress ratio changes. A verified step (or a keyboard shortcut) advances
 * the index and starts a pause of delayTime before nextActionEvent is sent. Staying on a step
 * longer than maxStepTime moves back one step. Progress as a fraction of the sequence is written
 * to currPercVar.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class InputListener : FsmStateAction
	{
		public FsmObject actionSequenceVar;

		public FsmFloat maxStepTime = 3;

		public FsmFloat almostFinishedPerc;

		public FsmFloat delayTime;

		public FsmEventTarget eventTarget;

		public FsmEvent actionPerformedEvent;

		public FsmEvent actionRevertedEvent;

		public FsmEvent nextActionEvent;

		public FsmEvent gameEndEvent;

		public FsmEvent verifiedRatioChangeEvent;

		public FsmObject currActionVar;

		public FsmFloat currPercVar;

		public ControllerManager.ControllerIndex controllerIndex;

		private DoubleInputAction [] actionSequence {
			get {
				return ((InputActionSequence)actionSequenceVar.Value).inputActions;
			}
		}

		private DoubleInputAction currAction {
			get{
				return (DoubleInputAction)currActionVar.Value;
			} set{
				// Stores the result of Clone rather than the sequence entry, so the per-frame
				// state of the step lives in the copy.
				currActionVar.Value = (UnityEngine.Object) value.Clone ();
			}
		}


		/// <summary>
		/// Index of the current step. It reaches actionSequence.Length only after the final step
		/// succeeds.
		/// </summary>
		private int currIndex;

		private float lastVerifiedRatio;
		private bool waiting;
		private float waitedTime;

		public override void OnEnter ()
		{
			lastVerifiedRatio = 0.0f;  
			waiting = false;
			currIndex = 0;
			currAction = actionSequence [currIndex];
			Fsm.Event (eventTarget, nextActionEvent);
		}

		public override void OnUpdate ()
		{
			// The one timer measures both the pause after a success and the time spent on the
			// current step. Each branch resets it when its phase ends.
			waitedTime += Time.deltaTime;
			// During the pause, checks are skipped. When the pause ends, nextActionEvent is sent
			// and the step is checked in the same frame.
			if (waiting) {
				if (waitedTime < delayTime.Value) {
					return;
				} else {
					waiting = false;
					waitedTime = 0;
					Fsm.Event (eventTarget, nextActionEvent);
				}
			}


			currAction.InternalUpdate (controllerIndex);
			var ratio = currAction.VerifiedRatio (controllerIndex);
			// The exact float comparison means the event fires only on frames where the ratio
			// actually moved.
			if (ratio != lastVerifiedRatio) {
				Fsm.Event (verifiedRatioChangeEvent);
			}
			lastVerifiedRatio = ratio;

			// Keyboard shortcut: E completes a step for the first controller and J for the second.
			var easyModeFirst = Input.GetKeyDown (KeyCode.E) && controllerIndex == ControllerManager.ControllerIndex.First;
			var easyModeSecond = Input.GetKeyDown (KeyCode.J) && controllerIndex == ControllerManager.ControllerIndex.Second;

			if (easyModeFirst || easyModeSecond || currAction.IsVerified (controllerIndex)) {
				currIndex++;
				updateVars ();
				Fsm.Event (eventTarget, actionPerformedEvent);
				// Example with 5 steps: after the fifth success currIndex is 5, currPercVar is 5/5
				// = 1, and gameEndEvent is sent instead of starting a pause.
				if (currIndex >= actionSequence.Length) {
					Fsm.Event (eventTarget, gameEndEvent);
					return;
				}
				waiting = true;
				waitedTime = 0.0f;
			} else {
				// The timeout applies only after the first step, so a player can never drop below
				// step 0.
				if (waitedTime > maxStepTime.Value && currIndex > 0) {
					currIndex--;
					updateVars ();
					// A rollback also sends actionPerformedEvent, so listeners refresh progress in
					// the same way as on a success.
					Fsm.Event (eventTarget, actionPerformedEvent);
					Fsm.Event (eventTarget, actionRevertedEvent);
					Fsm.Event (eventTarget, nextActionEvent);
					waitedTime = 0.0f;
				}
			}
		}

		public void updateVars ()
		{
			// Example: 3 of 8 steps done gives 0.375. The guard below keeps the index in range
			// once it equals Length.
			currPercVar.Value = ((float)currIndex) / actionSequence.Length;
			if (currIndex < actionSequence.Length) {
				currAction = actionSequence [currIndex];
			}
		}
	}
}
