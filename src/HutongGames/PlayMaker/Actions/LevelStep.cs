/*
 * Each frame, reads a global float by name and fires stepDownEvent when it is below from, or
 * stepUpEvent when it is above to. Values from from to to inclusive fire nothing.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class LevelStep : FsmStateAction
	{
		public FsmFloat from;

		public FsmFloat to;

		public FsmString percVarName;

		public FsmEvent stepDownEvent;

		public FsmEvent stepUpEvent;

		public float perc {
			get {
                // The global variable is looked up by name on every read, so renaming percVarName
                // takes effect at once.
                return FsmVariables.GlobalVariables.GetFsmFloat(percVarName.Value).Value;
			}
		}

		public override void OnEnter ()
		{
			checkRange ();
		}

		public override void OnUpdate ()
		{
			checkRange ();
		}

		public void  checkRange ()
		{
			if (perc < from.Value) {
				Fsm.Event (stepDownEvent);
			} else if (perc > to.Value) {
				Fsm.Event (stepUpEvent);
			}
		}
	}
}
