/*
 * On entering the state, fills the FSM object variable with an InputActionSequence of steps.Value
 * steps from GetRainSteps on a fresh repository, then finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class SetRainDanceSequence : FsmStateAction
	{
        public FsmObject actionSequenceVar;
		public FsmInt steps = 20;

		public override void OnEnter()
		{
			DoubleInputActionRepository repo = new DoubleInputActionRepository();
			repo.Initialize();
            actionSequenceVar.Value = new InputActionSequence(){inputActions = repo.GetRainSteps(steps.Value).ToArray()} ;
            Finish();
		}
	}
}
