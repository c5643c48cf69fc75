/*
 * Abstract base for one check on one controller side. It holds the side and the primary button.
 * Subclasses decide how each frame is processed, how progress is rated, and what counts as success
 * or violation.
 */
using System;
using UnityEngine;

[Serializable]
public abstract class InputAction : UnityEngine.Object, ICloneable
{
	public ControllerManager.ControllerSide controllerSide;

	public ControllerManager.ButtonName buttonName;

	public InputAction (ControllerManager.ControllerSide controllerSide, ControllerManager.ButtonName buttonName)
	{
		this.controllerSide = controllerSide;
		this.buttonName = buttonName;
	}

	/// <summary>
	/// Virtual so that combo actions can pass a new side on to their inner trackers.
	/// </summary>
	public virtual void SetControllerSide (ControllerManager.ControllerSide controllerSide)
	{
		this.controllerSide = controllerSide;
	}

	/// <summary>
	/// Set by each subclass constructor to tell the four action kinds apart.
	/// </summary>
	public InputActionType Type { get; protected set; }

	public abstract float VerifiedRatio (ControllerManager.ControllerIndex controllerIndex);

	public abstract void InternalUpdate (ControllerManager.ControllerIndex controllerIndex);

	public abstract bool IsVerified (ControllerManager.ControllerIndex controllerIndex);

	public abstract bool IsViolated (ControllerManager.ControllerIndex controllerIndex);

	public virtual void Reset ()
	{
	}

	/// <summary>
	/// Runtime types must match exactly, so a press and a combo on the same button are never equal.
	/// Combo subclasses add a check of their second button.
	/// </summary>
	public virtual bool IsEqualTo (InputAction otherAction)
	{
		if (otherAction.GetType () != this.GetType ()) {
			return false;
		}
		return controllerSide == otherAction.controllerSide && buttonName == otherAction.buttonName;
	}

	public abstract object Clone ();

	public enum InputActionType
	{
		Press,
		PressCombo,
		Mash,
		MashCombo
	}
}
