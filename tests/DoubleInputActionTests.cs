/*
 * Tests DoubleInputAction, a pair of actions on two controller sides. Equality and printed text
 * ignore which side sits in InputAction1. One frame of held inputs can verify the pair, partly
 * verify it or violate it, and clones keep each action's side. Pair builds the same two combos in
 * either slot order, so each check runs both ways.
 */
using Xunit;
using static ControllerManager;

public class DoubleInputActionTests
{
	/// <summary>
	/// The left side asks for Bumper+ButtonUp and the right for Bumper+rightButton; firstOnRight
	/// puts the right one in InputAction1.
	/// </summary>
	static DoubleInputAction Pair (bool firstOnRight, ButtonName rightButton = ButtonName.ButtonDown)
	{
		InputAction left = new InputActionPressCombo (ControllerSide.Left, ButtonName.Bumper, ButtonName.ButtonUp);
		InputAction right = new InputActionPressCombo (ControllerSide.Right, ButtonName.Bumper, rightButton);
		var pair = new DoubleInputAction (ButtonName.Bumper, ButtonName.Bumper);
		pair.InputAction1 = firstOnRight ? right : left;
		pair.InputAction2 = firstOnRight ? left : right;
		return pair;
	}

	[Fact]
	public void PairsCompareVerifyCloneAndPrintBySide ()
	{
		foreach (bool thisOnRight in new[] { false, true }) {
			foreach (bool otherOnRight in new[] { false, true }) {
				Assert.True (Pair (thisOnRight).IsEqualTo (Pair (otherOnRight)));
			}
			// If the right side asks for ButtonUp instead of ButtonDown, the pairs are unequal in
			// either build order.
			Assert.False (Pair (thisOnRight).IsEqualTo (Pair (!thisOnRight, ButtonName.ButtonUp)));
			// The text lists the left action first even when it sits in InputAction2.
			Assert.Equal ("Bumper+ButtonUp || Bumper+ButtonDown", Pair (thisOnRight).ToString ());
		}

		DoubleInputAction pair = Pair (true);
		Host.SetFrame ("LB_1 DPad_YAxis_1=1 RB_1");
		Assert.False (pair.IsVerified (ControllerIndex.First));
		// This frame still lacks one input the pair needs, which A_1 below supplies, so the pair
		// is unverified at a ratio of 0.75.
		Assert.Equal (0.75f, pair.VerifiedRatio (ControllerIndex.First));
		Host.SetFrame ("LB_1 DPad_YAxis_1=1 RB_1 A_1");
		Assert.True (pair.IsVerified (ControllerIndex.First));
		Host.SetFrame ("LB_1 DPad_YAxis_1=1 RB_1 A_1 X_1");
		// An input that neither side asks for violates the pair and also cancels its verification.
		Assert.True (pair.IsViolated (ControllerIndex.First));
		Assert.False (pair.IsVerified (ControllerIndex.First));

		// Cloning is repeated so that a clone which ever put the left action into InputAction1
		// would fail.
		for (int i = 0; i < 20; i++) {
			var clone = (DoubleInputAction)pair.Clone ();
			Assert.Equal (ControllerSide.Right, clone.InputAction1.controllerSide);
			Assert.True (clone.IsEqualTo (pair));
		}

		// Mash combos carry inner mashes, which must read the side that the clone shows.
		var mashPair = new DoubleInputAction (ButtonName.Bumper, ButtonName.Bumper);
		mashPair.InputAction1 = new InputActionMashCombo (ControllerSide.Left, ButtonName.ButtonUp, ButtonName.Bumper);
		mashPair.InputAction2 = new InputActionMashCombo (ControllerSide.Right, ButtonName.ButtonDown, ButtonName.Bumper);
		for (int i = 0; i < 20; i++) {
			var clone = (DoubleInputAction)mashPair.Clone ();
			Assert.Equal (ControllerSide.Left, clone.InputAction1.controllerSide);
			Assert.Equal (ControllerSide.Right, clone.InputAction2.controllerSide);
			// Each clone is mashed on its own and must verify, so its inner mashes follow the
			// clone's sides.
			Play.Mash (6, "LB_1 DPad_YAxis_1=1 RB_1 A_1", () => clone.InternalUpdate (ControllerIndex.First));
			Assert.True (clone.IsVerified (ControllerIndex.First));
		}
	}
}
