/*
 * Handles main-menu input each frame. The S key, or all four stick presses on both controllers at
 * once, fires PlayEvent. Holding Back on either pad longer than timeToExit fires QuitEvent, and
 * holding Start longer than timeToCredits fires CreditsEvent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class MainMenuWait : FsmStateAction
	{
		public FsmEvent CreditsEvent;

		public FsmEvent QuitEvent;

		public FsmEvent PlayEvent;

		public FsmFloat timeToExit = 2;

		public FsmFloat timeToCredits = 2;

		private float timeToExitElapsed;

		private float timeToCreditsElapsed;

		public override void OnEnter ()
		{
			
		}

		public override void OnUpdate ()
		{
			var pressStart = Input.GetKeyDown (KeyCode.S);
			// The controller path needs both sticks of both controllers pressed in the same frame.
			if (pressStart ||
			    (ControllerManager.IsPressed (ControllerManager.ControllerIndex.First, ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickPress) &&
			    ControllerManager.IsPressed (ControllerManager.ControllerIndex.First, ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickPress) &&
			    ControllerManager.IsPressed (ControllerManager.ControllerIndex.Second, ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickPress) &&
			    ControllerManager.IsPressed (ControllerManager.ControllerIndex.Second, ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickPress))) {
				Fsm.Event (PlayEvent);
			}


			// The timer adds up while the button is held and resets on release. Example: with
			// timeToExit 2, QuitEvent fires once the hold passes 2 seconds. The timer is not
			// cleared after firing.
			if (Input.GetButton (ControllerManager.Back_1) || Input.GetButton (ControllerManager.Back_2)) {
				timeToExitElapsed += Time.deltaTime;
				if (timeToExitElapsed > timeToExit.Value) {
					Fsm.Event (QuitEvent);
				}
			} else {
				timeToExitElapsed = 0;
			}


			// The Start hold works the same way as Back, with its own timer and timeToCredits as
			// the threshold.
			if (Input.GetButton (ControllerManager.Start_1) || Input.GetButton (ControllerManager.Start_2)) {
				timeToCreditsElapsed += Time.deltaTime;
				if (timeToCreditsElapsed > timeToCredits.Value) {
					Fsm.Event (CreditsEvent);
				}
			} else {
				timeToCreditsElapsed = 0;
			}

		}
	}
}
