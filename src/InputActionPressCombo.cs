/*
 * Two buttons held together on one side. It keeps no per-frame state. It is verified in any frame
 * where both are down, and its ratio counts how many of the two are down.
 */
using UnityEngine;
using System;

public class InputActionPressCombo : InputAction
{
	public ControllerManager.ButtonName buttonName2;

	public InputActionPressCombo (ControllerManager.ControllerSide controllerSide,
	                              ControllerManager.ButtonName buttonName1,
	                              ControllerManager.ButtonName buttonName2) : base (controllerSide, buttonName1)
	{
		this.buttonName2 = buttonName2;
		Type = InputActionType.PressCombo;
	}

	/// <summary>
	/// Example: only buttonName2 held gives 0.5, and both held give 1.0.
	/// </summary>
	public override float VerifiedRatio (ControllerManager.ControllerIndex controllerIndex)
	{
		float ratio = 0.0f;
		ratio += (ControllerManager.IsPressed (controllerIndex, controllerSide, buttonName)) ? 0.5f : 0;
		ratio += (ControllerManager.IsPressed (controllerIndex, controllerSide, buttonName2)) ? 0.5f : 0;
		return ratio;

	}

	public override void InternalUpdate (ControllerManager.ControllerIndex controllerIndex)
	{
	}

	/// <summary>
	/// Both buttons are read in the same frame; pressing them in separate frames never verifies.
	/// </summary>
	public override bool IsVerified (ControllerManager.ControllerIndex controllerIndex)
	{
		return ControllerManager.IsPressed (controllerIndex, controllerSide, buttonName) && ControllerManager.IsPressed (controllerIndex, controllerSide, buttonName2);
	}

	/// <summary>
	/// Any button on the same side other than the two combo buttons counts as a violation.
	/// </summary>
	public override bool IsViolated (ControllerManager.ControllerIndex controllerIndex)
	{
		bool violated = false;
		foreach (ControllerManager.ButtonName otherButtonName in Enum.GetValues(typeof(ControllerManager.ButtonName)))
		{
			if (otherButtonName != buttonName && otherButtonName != buttonName2 && ControllerManager.IsPressed (controllerIndex, controllerSide, otherButtonName)) {
				violated = true;
				break;
			}
		}
		return violated;
	}

	/// <summary>
	/// Order matters: (A, B) and (B, A) differ, because the base check compares the primary button.
	/// </summary>
	public override bool IsEqualTo (InputAction otherAction)
	{
		if (base.IsEqualTo (otherAction)) {
			return buttonName2 == ((InputActionPressCombo)otherAction).buttonName2;
		}
		return false;
	}

	public override object Clone ()
	{
		return new InputActionPressCombo (controllerSide, buttonName, buttonName2);
	}

	public override string ToString ()
	{
		// Produces text of the form "A+B" from the two enum names.
		return string.Empty + buttonName + "+" + buttonName2;
	}
}
