/*
 * Builds a scene and checks the UI actions. UpdateUIFirst fills each panel slot by its action's
 * side, not its place in the pair, and a mash slot pulses on idle updates. HideUIFirst and
 * HideUISecond swap each image to its animation sprite and clear one panel each, while CloseUI
 * clears both.
 */
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.UI;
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
		// The panel is hidden first, yet UpdateUIFirst below still fills it.
		panel.gameObject.SendMessage ("Hide");

		scene.fsms [0].Enter (new UpdateUIFirst { action = new FsmObject { Value = pair } });
		// InputAction2 holds the left combo, yet that combo fills the first slot.
		Assert.Equal ("LeftBumper+LeftStickPress", scene.Shows (panel.GetChild (0)));
		Assert.Equal ("RightButtonUp", scene.Shows (panel.GetChild (1)));
		Host.SetFrame ("");
		panel.gameObject.SendMessage ("Update");
		Assert.Equal ("LeftBumper+LeftStickPress", scene.Shows (panel.GetChild (0)));
		// An idle update marks the mash slot as pulsing and leaves the combo unchanged.
		Assert.Equal ("RightButtonUp pulsing", scene.Shows (panel.GetChild (1)));
		Object.Destroy (scene.canvas);
	}

	[Fact]
	public void HideUIAnimatesOutThenHidesItsPanelAndCloseUIHidesBoth ()
	{
		var scene = new Scene (DoubleInputActionRepository.Level.Summoning);
		GameObject left = scene.canvas.transform.GetChild (0).gameObject;
		GameObject right = scene.canvas.transform.GetChild (1).gameObject;
		Image[] shown = left.GetComponentsInChildren<Image> ();
		string[] names = shown.Select (image => image.sprite.name).ToArray ();
		Assert.NotEmpty (shown);

		scene.fsms [0].Enter (new HideUIFirst ());
		for (int i = 0; i < shown.Length; i++) {
			// Each image first gets the ButtonAnimations1 sprite stored under its old sprite's
			// name.
			Assert.Same (SpritesLoader.Instance.ButtonAnimations1 [names [i]], shown [i].sprite);
		}
		Assert.Empty (left.GetComponentsInChildren<Image> ());
		Assert.NotEmpty (right.GetComponentsInChildren<Image> ());
		scene.fsms [1].Enter (new HideUISecond ());
		Assert.Empty (right.GetComponentsInChildren<Image> ());

		scene.fsms [0].Enter (new UpdateUIFirst { action = scene.listeners [0].currActionVar });
		scene.fsms [1].Enter (new UpdateUISecond { action = scene.listeners [1].currActionVar });
		Assert.NotEmpty (left.GetComponentsInChildren<Image> ());
		// CloseUI, entered on the first FSM alone, clears both panels.
		scene.fsms [0].Enter (new CloseUI ());
		Assert.Empty (left.GetComponentsInChildren<Image> ().Concat (right.GetComponentsInChildren<Image> ()));
		Object.Destroy (scene.canvas);
	}
}
