/*
 * A single button held on one side. It keeps no per-frame state, so it is verified in any frame
 * where the button is down. Its ratio is always 0.
 */
using UnityEngine;
using System;

public class InputActionPress : InputAction
{
	public InputActionPress (ControllerManager.ControllerSide controllerSide, ControllerManager.ButtonName buttonName) : base (controllerSide, buttonName)
	{
		Type = InputActionType.Press;
	}

	public override float VerifiedRatio (ControllerManager.ControllerIndex controllerIndex)
	{
		return 0;
	}

	public override void InternalUpdate (ControllerManager.ControllerIndex controllerIndex)
	{
	}

	public override bool IsVerified (ControllerManager.ControllerIndex controllerIndex)
	{
		return (ControllerManager.IsPressed (controllerIndex, controllerSide, buttonName));
	}

	/// <summary>
	/// Violated if any other button on the same side is down. The scan stops at the first one
	/// found.
	/// </summary>
	public override bool IsViolated (ControllerManager.ControllerIndex controllerIndex)
	{
		bool violated = false;
		foreach (ControllerManager.ButtonName otherButtonName in Enum.GetValues(typeof(ControllerManager.ButtonName)))
		{
			if (otherButtonName != buttonName && ControllerManager.IsPressed (controllerIndex, controllerSide, otherButtonName)) {
				violated = true;
				break;
			}
		}
		return violated;
	}

	public override object Clone ()
	{
		return new InputActionPress (controllerSide, buttonName);
	}

	public override string ToString ()
	{
		// Concatenating with an empty string turns the enum value into its name.
		return string.Empty + buttonName;
	}
}
