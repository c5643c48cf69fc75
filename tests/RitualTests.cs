/*
 * Races two players through a ritual whose drawn steps are swapped by reflection for a fixed
 * two-step list. It checks that each player's step index moves on its own and drops back to zero
 * after idling, and that finishing shows Ritual Over for both.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static ControllerManager;

public class RitualTests
{
	[Fact]
	public void RaceKeepsEachPlayersProgressFallsBackAndEnds ()
	{
		var ritual = new GameObject ("Ritual").AddComponent<Ritual> ();
		ritual.gameObject.SendMessage ("Start");
		// The steps drawn are replaced by a mash on both sides, then both bumpers.
		DoubleInputAction[] steps = {
			new DoubleInputAction (new InputActionMash (ControllerSide.Left, ButtonName.ButtonDown), new InputActionMash (ControllerSide.Right, ButtonName.ButtonDown)),
			new DoubleInputAction (ButtonName.Bumper, ButtonName.Bumper),
		};
		var fields = BindingFlags.NonPublic | BindingFlags.Instance;
		typeof (Ritual).GetField ("ritualP1", fields).SetValue (ritual, steps.ToList ());
		// Player two gets clones so the two lists share no action objects and their mash progress
		// stays apart.
		typeof (Ritual).GetField ("ritualP2", fields).SetValue (ritual, steps.Select (step => (DoubleInputAction)step.Clone ()).ToList ());
		System.Action update = () => ritual.gameObject.SendMessage ("Update");

		Play.Mash (5, "A_1 DPad_YAxis_1=-1 A_2 DPad_YAxis_2=-1", update);
		// The sixth mash moves only player two on, so six presses are needed.
		Play.Mash (1, "A_2 DPad_YAxis_2=-1", update);
		Assert.Equal ((0, 1), (ritual.currentStepP1, ritual.currentStepP2));
		Play.Mash (1, "A_1 DPad_YAxis_1=-1", update);
		Assert.Equal ((1, 1), (ritual.currentStepP1, ritual.currentStepP2));
		Assert.Equal ("Bumper || Bumper", ritual.StepP1);

		Play.Frames (45, "", update);
		Assert.Equal ((0, 0), (ritual.currentStepP1, ritual.currentStepP2));

		ritual.currentStepP1 = 1;
		Play.Frames (1, "LB_1 RB_1", update);
		Assert.Equal (("Ritual Over", "Ritual Over"), (ritual.StepP1, ritual.StepP2));
	}
}
