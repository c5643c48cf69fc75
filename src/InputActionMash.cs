/*
 * Detects mashing by recording each release of one button and keeping only the releases from the
 * last mashInterval seconds. With the defaults, 6 releases within 1 second verify the action.
 * InternalUpdate must run every frame so that no release edge is missed.
 */
using System.Collections.Generic;
using UnityEngine;

public class InputActionMash : InputAction
{
	public List<float> pressTimes;

	private bool previouslyIsPressed;

	/// <summary>
	/// Releases per second needed; multiplied by mashInterval it gives the count to reach.
	/// </summary>
	private float minMashRate = 6.0f;

	private float mashInterval = 1f;

	public InputActionMash (ControllerManager.ControllerSide controllerSide, ControllerManager.ButtonName buttonName1) : base (controllerSide, buttonName1)
	{
		pressTimes = new List<float> ();
		Type = InputActionType.Mash;
	}

	public override void InternalUpdate (ControllerManager.ControllerIndex controllerIndex)
	{
		bool isPressed = (ControllerManager.IsPressed (controllerIndex, controllerSide, buttonName));
		// A release edge is a frame where the button is up after being down the frame before, so
		// holding the button adds nothing.
		if (!isPressed && previouslyIsPressed) {
			pressTimes.Add (Time.time);
		}
		previouslyIsPressed = isPressed;
		CleanTimes ();
	}

	/// <summary>
	/// Drops releases older than mashInterval, so only the releases of the last interval count.
	/// </summary>
	private void CleanTimes ()
	{
		while (pressTimes.Count > 0 && pressTimes [0] + mashInterval < Time.time) {
			pressTimes.RemoveAt (0);
		}
	}

	public override float VerifiedRatio (ControllerManager.ControllerIndex controllerIndex)
	{
		// Example: 3 recent releases give 3 / (1 × 6) = 0.5. The result is capped at 1.
		float ratio = pressTimes.Count / (mashInterval * minMashRate);
		return ratio > 1f ? 1f : ratio;
	}

	public override bool IsVerified (ControllerManager.ControllerIndex controllerIndex)
	{
		// With the defaults this needs at least 6 releases inside the window.
		return pressTimes.Count >= mashInterval * minMashRate;
	}

	public override bool IsViolated (ControllerManager.ControllerIndex controllerIndex)
	{
		// A mash is never violated, whatever else is pressed.
		return false;
	}

	public override void Reset ()
	{
		base.Reset ();
		pressTimes.Clear ();
		previouslyIsPressed = false;
	}

	public override object Clone ()
	{
		// The copy keeps only the side and button; its release history starts empty.
		return new InputActionMash (controllerSide, buttonName);
	}

	public override string ToString ()
	{
		return "MASH " + buttonName;
	}
}
