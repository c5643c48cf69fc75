/*
 * On entering the state, builds a fresh repository, draws steps.Value steps for the chosen level,
 * stores them as an InputActionSequence in the FSM object variable, then finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class SetInputActionSequence : FsmStateAction
	{
        public FsmObject actionSequenceVar;
        public FsmEnum level;
		public FsmInt steps = 20;

		public override void OnEnter()
		{
			DoubleInputActionRepository repo = new DoubleInputActionRepository();
			repo.Initialize();
            // The FsmEnum value is cast straight to the repository's Level enum.
            actionSequenceVar.Value = new InputActionSequence(){inputActions = repo.GetSteps(steps.Value, (DoubleInputActionRepository.Level)level.Value).ToArray()} ;
            Finish();
		}
	}
}
