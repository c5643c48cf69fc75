/*
 * Runs two listeners, one per controller, over one shared two-step sequence and reads the events
 * each FSM sends as frames pass. A finished step sends actionPerformed and, after a delay,
 * nextAction. A long idle wait falls back and sends actionReverted, and finishing the last step
 * sends gameEnd.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using Xunit;
using static ControllerManager;

public class InputListenerTests
{
	[Fact]
	public void ListenerStepsForwardBackSkipsAndEnds ()
	{
		DoubleInputAction[] steps = {
			new DoubleInputAction (ButtonName.Bumper, ButtonName.Bumper),
			new DoubleInputAction (new InputActionPressCombo (ControllerSide.Left, ButtonName.Bumper, ButtonName.StickPress),
				new InputActionPressCombo (ControllerSide.Right, ButtonName.Bumper, ButtonName.StickPress)),
		};
		var sequence = new FsmObject { Value = new InputActionSequence { inputActions = steps } };
		InputListener listener = Scene.Listener (sequence, ControllerIndex.First);
		Fsm first = new Fsm (null), second = new Fsm (null);
		first.Enter (listener);
		second.Enter (Scene.Listener (sequence, ControllerIndex.Second));
		System.Action tick = () => { first.Tick (); second.Tick (); };
		var current = (DoubleInputAction)listener.currActionVar.Value;
		// The listener works on a copy of the step, not the array's own object.
		Assert.True (current != steps [0] && current.IsEqualTo (steps [0]));
		Assert.Equal (("nextAction", "nextAction"), (Play.Sent (first), Play.Sent (second)));

		Play.Frames (1, "LB_1 RB_1", tick);
		// One of two steps done gives a progress of 0.5.
		Assert.Equal (("actionPerformed", 0.5f), (Play.Sent (first), listener.currPercVar.Value));
		Play.Frames (9, "", tick);
		Assert.Equal ("", Play.Sent (first));
		Play.Frames (2, "", tick);
		// The next step starts only after a delay of ten to eleven idle frames.
		Assert.Equal ("nextAction", Play.Sent (first));
		Play.Frames (55, "", tick);
		Assert.Equal ("", Play.Sent (first));
		Play.Frames (10, "", tick);
		// Left idle too long on the second step, the first controller falls back to no progress.
		Assert.Equal (("actionPerformed, actionReverted, nextAction", 0f), (Play.Sent (first), listener.currPercVar.Value));
		Play.Frames (80, "", tick);
		Assert.Equal (("", ""), (Play.Sent (first), Play.Sent (second)));

		Play.Frames (1, "J", tick);
		Assert.Equal (("", "actionPerformed"), (Play.Sent (first), Play.Sent (second)));
		Play.Frames (11, "", tick);
		Assert.Equal ("nextAction", Play.Sent (second));
		Play.Frames (1, "E", tick);
		Assert.Equal (("actionPerformed", ""), (Play.Sent (first), Play.Sent (second)));
		Play.Frames (11, "", tick);
		Assert.Equal ("nextAction", Play.Sent (first));
		Play.Frames (1, "LB_1", tick);
		Assert.Equal ("verifiedRatioChange", Play.Sent (first));
		Play.Frames (1, "LB_1 LS_1 RB_1 RS_1", tick);
		Assert.Equal (("verifiedRatioChange, actionPerformed, gameEnd", 1f), (Play.Sent (first), listener.currPercVar.Value));
	}
}
