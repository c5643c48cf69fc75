/*
 * Drives each single-controller action through frames of input and checks when it counts as
 * verified or violated. A mash is judged by repeated presses that decay while idle, and a press or
 * press combo by what one frame holds. A mash combo is judged by mashing together with its other
 * button.
 */
using Xunit;
using static ControllerManager;

public class InputActionTests
{
	[Fact]
	public void EachKindOfStepIsMetAndViolatedByItsRule ()
	{
		var mash = new InputActionMash (ControllerSide.Right, ButtonName.ButtonDown);
		System.Action update = () => mash.InternalUpdate (ControllerIndex.First);
		Play.Mash (6, "A_1", update);
		Assert.True (mash.IsVerified (ControllerIndex.First));
		Assert.False (mash.IsViolated (ControllerIndex.First));
		Play.Frames (11, "", update);
		// Eleven idle frames leave the mash part way back, neither verified nor at zero, and ten
		// more empty it.
		Assert.InRange (mash.VerifiedRatio (ControllerIndex.First), 0.1f, 0.9f);
		Assert.False (mash.IsVerified (ControllerIndex.First));
		Play.Frames (10, "", update);
		Assert.Equal (0, mash.VerifiedRatio (ControllerIndex.First));
		// Presses nine frames apart decay too fast to ever add up to verification.
		for (int i = 0; i < 6; i++) {
			Play.Mash (1, "A_1", update);
			Play.Frames (8, "", update);
		}
		Assert.False (mash.IsVerified (ControllerIndex.First));

		var press = new InputActionPress (ControllerSide.Left, ButtonName.Trigger);
		Host.SetFrame ("TriggersL_1=1 RB_1");
		Assert.True (press.IsVerified (ControllerIndex.First) && !press.IsViolated (ControllerIndex.First));
		// The same frame does nothing for the second controller.
		Assert.False (press.IsVerified (ControllerIndex.Second));
		Host.SetFrame ("TriggersL_1=1 LB_1");
		Assert.True (press.IsViolated (ControllerIndex.First));

		var combo = new InputActionPressCombo (ControllerSide.Left, ButtonName.Bumper, ButtonName.StickPress);
		Host.SetFrame ("LB_1 LS_1");
		Assert.True (combo.IsVerified (ControllerIndex.First) && !combo.IsViolated (ControllerIndex.First));
		Host.SetFrame ("LB_1 LS_1 L_XAxis_1=1");
		Assert.True (combo.IsViolated (ControllerIndex.First));
		Host.SetFrame ("LB_1");
		Assert.False (combo.IsVerified (ControllerIndex.First));

		var mashCombo = new InputActionMashCombo (ControllerSide.Left, ButtonName.ButtonUp, ButtonName.Bumper);
		// Once the side is moved to Right, mashing Y_1 alone fails and it takes RB_1 with it.
		mashCombo.SetControllerSide (ControllerSide.Right);
		update = () => mashCombo.InternalUpdate (ControllerIndex.First);
		Play.Mash (6, "Y_1", update);
		Assert.False (mashCombo.IsVerified (ControllerIndex.First));
		Play.Mash (6, "Y_1 RB_1", update);
		Assert.True (mashCombo.IsVerified (ControllerIndex.First));
	}
}
