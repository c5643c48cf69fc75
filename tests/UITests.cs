using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;
using static ControllerManager;

public class UITests
{
	[Fact]
	public void UpdateUIShowsEachInputInItsSidesSlot ()
	{
		var scene = new Scene (DoubleInputActionRepository.Level.Rain);
		var pair = new DoubleInputAction (ButtonName.Bumper, ButtonName.Bumper);
		pair.InputAction1 = new InputActionMash (ControllerSide.Right, ButtonName.ButtonUp);
		pair.InputAction2 = new InputActionPressCombo (ControllerSide.Left, ButtonName.Bumper, ButtonName.StickPress);
		Transform panel = scene.canvas.transform.GetChild (0);
		panel.gameObject.SendMessage ("Hide");

		scene.fsms [0].Enter (new UpdateUIFirst { action = new FsmObject { Value = pair } });
		Assert.Equal ("LeftBumper+LeftStickPress", scene.Shows (panel.GetChild (0)));
		Assert.Equal ("RightButtonUp", scene.Shows (panel.GetChild (1)));
		Host.SetFrame ("");
		panel.gameObject.SendMessage ("Update");
		Assert.Equal ("LeftBumper+LeftStickPress", scene.Shows (panel.GetChild (0)));
		Assert.Equal ("RightButtonUp pulsing", scene.Shows (panel.GetChild (1)));
		Object.Destroy (scene.canvas);
	}
}
