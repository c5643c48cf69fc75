/*
 * Binds two InputAction halves, one for each side of a single controller, and treats them as one
 * combined requirement. The pair is verified only when both halves are verified and neither is
 * violated. It is violated as soon as either half is, and its progress is the mean of the two
 * ratios. InternalUpdate and Reset pass the call on to both halves in order. Comparing, printing
 * and cloning look at each half's controllerSide rather than its slot.
 */
using UnityEngine;
using System;

public class DoubleInputAction : UnityEngine.Object, ICloneable {
	
	/// <summary>
	/// The first constructor clones its arguments, so these halves are separate from the caller's
	/// instances.
	/// </summary>
	public InputAction InputAction1;
	public InputAction InputAction2;

    public DoubleInputAction(InputAction InputAction1, InputAction InputAction2)
    {
        // Range with int bounds excludes the maximum, so firstOnRight is true about half the time.
        // Otherwise the sides from the clones are kept.
        bool firstOnRight = UnityEngine.Random.Range(0, 2) == 0;
		this.InputAction1 = (InputAction) InputAction1.Clone ();
		this.InputAction2 = (InputAction) InputAction2.Clone ();

        if (firstOnRight)
        {
            this.InputAction1.SetControllerSide(ControllerManager.ControllerSide.Right);
            this.InputAction2.SetControllerSide(ControllerManager.ControllerSide.Left);
        }
    }

    /// <summary>
    /// Unlike the first constructor, this one fixes the sides: button1 is pressed on the left and
    /// button2 on the right.
    /// </summary>
    public DoubleInputAction(ControllerManager.ButtonName button1, ControllerManager.ButtonName button2)
    {
        this.InputAction1 = new InputActionPress(ControllerManager.ControllerSide.Left, button1);
        this.InputAction2 = new InputActionPress(ControllerManager.ControllerSide.Right, button2);
    }
	
	public void InternalUpdate(ControllerManager.ControllerIndex controllerIndex){
		InputAction1.InternalUpdate (controllerIndex);
		InputAction2.InternalUpdate (controllerIndex);
	}

	/// <summary>
	/// A half that is verified but also violated makes the whole pair fail.
	/// </summary>
	public bool IsVerified(ControllerManager.ControllerIndex controllerIndex){
		return InputAction1.IsVerified(controllerIndex) && InputAction2.IsVerified(controllerIndex) && !InputAction1.IsViolated(controllerIndex) && !InputAction2.IsViolated(controllerIndex);
	}

	public bool IsViolated(ControllerManager.ControllerIndex controllerIndex){
		return InputAction1.IsViolated(controllerIndex) || InputAction2.IsViolated(controllerIndex);
	}

    /// <summary>
    /// The left-side action is always printed first. If InputAction1 is not on the Left,
    /// InputAction2 leads.
    /// </summary>
    public override string ToString()
    {
        if (InputAction1.controllerSide == ControllerManager.ControllerSide.Left)
        {
            return InputAction1.ToString() + " || " + InputAction2.ToString();
        }

        return InputAction2.ToString() + " || " + InputAction1.ToString();
    }

    public virtual bool IsEqualTo(DoubleInputAction otherAction)
    {
        // Pairs the inputs on the same side: 1 with 1 when both InputAction1 are on one side,
        // otherwise crossed.
        if (otherAction.InputAction1.controllerSide == InputAction1.controllerSide)
        {
            return InputAction1.IsEqualTo(otherAction.InputAction1) && InputAction2.IsEqualTo(otherAction.InputAction2);
        }
        else
        {
            return InputAction1.IsEqualTo(otherAction.InputAction2) && InputAction2.IsEqualTo(otherAction.InputAction1);
        }
    }
	
	/// <summary>
	/// The constructor used here clones both halves but may move them to random sides. The two
	/// SetControllerSide calls then restore the original sides; without them, a copy could come out
	/// mirrored.
	/// </summary>
	public object Clone () 
    {
		var clone = new DoubleInputAction(InputAction1, InputAction2);
		
		clone.InputAction1.SetControllerSide (InputAction1.controllerSide);
		clone.InputAction2.SetControllerSide (InputAction2.controllerSide);
		
		return clone;
	}

    /// <summary>
    /// Gives equal weight to each half; for example, ratios of 1.0 and 0.5 give 0.75.
    /// </summary>
    public float VerifiedRatio(ControllerManager.ControllerIndex controllerIndex)
    {
        return (InputAction1.VerifiedRatio(controllerIndex) + InputAction2.VerifiedRatio(controllerIndex)) / 2.0f;
    }

    public void Reset()
    {
        InputAction1.Reset();
        InputAction2.Reset();
    }
}
