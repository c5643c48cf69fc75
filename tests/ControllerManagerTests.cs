/*
 * Checks ControllerManager.IsPressed for each button and side on both pads against a table of
 * Input Manager names and thresholds, then which D-pad values its Update keeps. Each case clears
 * the static Input before setting the one name under test, so earlier presses cannot count.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;
using static ControllerManager;

// The stand-ins' clock, gamepads and scene are shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ControllerManagerTests
{
	[Fact]
	public void IsPressedReadsEachControllersSideByNameAndRule ()
	{
		// button, side, Input Manager name without its controller suffix, a value that counts and
		// one just short of it; a row without values is a button.
		string[] rows = {
			"StickUp Right R_YAxis -0.7 -0.6", "StickUp Left L_YAxis -0.7 -0.6",
			"StickDown Right R_YAxis 0.7 0.6", "StickDown Left L_YAxis 0.7 0.6",
			"StickLeft Right R_XAxis -0.7 -0.6", "StickLeft Left L_XAxis -0.7 -0.6",
			"StickRight Right R_XAxis 0.7 0.6", "StickRight Left L_XAxis 0.7 0.6",
			"ButtonUp Left DPad_YAxis 0.5 0.3", "ButtonDown Left DPad_YAxis -0.5 -0.3",
			"ButtonLeft Left DPad_XAxis -0.5 -0.3", "ButtonRight Left DPad_XAxis 0.5 0.3",
			"Trigger Right TriggersR 0.6 0.4", "Trigger Left TriggersL 0.6 0.4",
			"ButtonUp Right Y", "ButtonDown Right A", "ButtonLeft Right X", "ButtonRight Right B",
			"Bumper Right RB", "Bumper Left LB", "StickPress Right RS", "StickPress Left LS",
		};
		foreach (string row in rows) {
			string[] f = row.Split (' ');
			var button = Enum.Parse<ButtonName> (f [0]);
			var side = Enum.Parse<ControllerSide> (f [1]);
			var otherSide = side == ControllerSide.Left ? ControllerSide.Right : ControllerSide.Left;
			foreach (ControllerIndex index in new[] { ControllerIndex.First, ControllerIndex.Second }) {
				// The suffix is the index plus one, so First reads names ending _1 and Second _2;
				// 1 - index is the other pad, which must not see the press.
				string name = f [2] + "_" + ((int)index + 1);
				Input.axes.Clear ();
				Input.buttons.Clear ();
				if (f.Length == 3) {
					Input.buttons.Add (name);
				} else {
					Input.axes [name] = float.Parse (f [3], CultureInfo.InvariantCulture);
				}
				Assert.True (IsPressed (index, side, button), row);
				Assert.False (IsPressed (1 - index, side, button), row);
				Assert.False (IsPressed (index, otherSide, button), row);
				// A fifth field is a value just short of counting, e.g. -0.6 on R_YAxis for
				// StickUp.
				if (f.Length == 5) {
					Input.axes [name] = float.Parse (f [4], CultureInfo.InvariantCulture);
					Assert.False (IsPressed (index, side, button), row);
				}
			}
		}

		// Update is sent by name as a Unity message; value1 is expected to take the first pad's
		// D-pad Y axis and value2 its X axis.
		Input.axes ["DPad_YAxis_1"] = 0.25f;
		Input.axes ["DPad_XAxis_1"] = -1f;
		ControllerManager manager = new GameObject ("Manager").AddComponent<ControllerManager> ();
		manager.gameObject.SendMessage ("Update");
		Assert.Equal ((0.25f, -1f), (manager.value1, manager.value2));
	}
}
