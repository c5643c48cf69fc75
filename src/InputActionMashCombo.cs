/*
 * Mashing two buttons on one side at once. Two inner Mash trackers each count their own releases,
 * and the action is verified only when both reach the rate. VerifiedRatio does not use those
 * counts. It gives 0.5 for each of the two buttons held in the current frame.
 */
using UnityEngine;

public class InputActionMashCombo : InputAction
{
	/// <summary>
	/// Tracker for buttonName. It and the one for buttonName2 are built in the constructor and read
	/// their own side.
	/// </summary>
	private InputActionMash inputActionMash1;

	public ControllerManager.ButtonName buttonName2;

	private InputActionMash inputActionMash2;

	public InputActionMashCombo (ControllerManager.ControllerSide controllerSide,
	                             ControllerManager.ButtonName buttonName1,
	                             ControllerManager.ButtonName buttonName2) : base (controllerSide, buttonName1)
	{
		this.buttonName2 = buttonName2;
		inputActionMash1 = new InputActionMash (controllerSide, buttonName1);
		inputActionMash2 = new InputActionMash (controllerSide, buttonName2);
		Type = InputActionType.MashCombo;
	}

	/// <summary>
	/// The inner trackers keep their own side, so they have to be updated too, or they would keep
	/// reading the old side.
	/// </summary>
	public override void SetControllerSide (ControllerManager.ControllerSide controllerSide)
	{
		base.SetControllerSide (controllerSide);
		inputActionMash1.SetControllerSide (controllerSide);
		inputActionMash2.SetControllerSide (controllerSide);
	}

	/// <summary>
	/// Example: one button held gives 0.5 and both held give 1.0, however many releases have been
	/// recorded.
	/// </summary>
	public override float VerifiedRatio (ControllerManager.ControllerIndex controllerIndex)
	{
		float ratio = 0.0f;
		ratio += (ControllerManager.IsPressed (controllerIndex, controllerSide, buttonName)) ? 0.5f : 0;
		ratio += (ControllerManager.IsPressed (controllerIndex, controllerSide, buttonName2)) ? 0.5f : 0;
		return ratio;
	}

	/// <summary>
	/// Forwards the frame to both trackers so both release histories advance. It must be called
	/// every frame.
	/// </summary>
	public override void InternalUpdate (ControllerManager.ControllerIndex controllerIndex)
	{
		inputActionMash1.InternalUpdate (controllerIndex);
		inputActionMash2.InternalUpdate (controllerIndex);
	}

	public override bool IsVerified (ControllerManager.ControllerIndex controllerIndex)
	{
		return inputActionMash1.IsVerified (controllerIndex) && inputActionMash2.IsVerified (controllerIndex);
	}

	/// <summary>
	/// Both inner trackers are Mash actions, which are never violated, so this is always false.
	/// </summary>
	public override bool IsViolated (ControllerManager.ControllerIndex controllerIndex)
	{
		return inputActionMash1.IsViolated (controllerIndex) || inputActionMash2.IsViolated (controllerIndex);
	}

	/// <summary>
	/// The base check has already matched the runtime type, so the cast cannot fail.
	/// </summary>
	public override bool IsEqualTo (InputAction otherAction)
	{
		if (base.IsEqualTo (otherAction)) {
			return buttonName2 == ((InputActionMashCombo)otherAction).buttonName2;
		}
		return false;
	}

	/// <summary>
	/// The copy gets fresh inner trackers with empty histories.
	/// </summary>
	public override object Clone ()
	{
		return new InputActionMashCombo (controllerSide, buttonName, buttonName2);
	}

	public override string ToString ()
	{
		// Produces text of the form "MASH a+MASH b".
		return inputActionMash1.ToString () + "+" + inputActionMash2.ToString ();
	}

	/// <summary>
	/// Clears both inner histories as well as the base state.
	/// </summary>
	public override void Reset ()
	{
		base.Reset ();
		inputActionMash1.Reset ();
		inputActionMash2.Reset ();
	}
}
