/*
 * Translates a request for a logical input (a button name, the first or second controller, and its
 * right or left side) into a named axis or button from Unity's Input Manager and reports whether
 * it counts as held. The static IsPressed needs no instance and builds each key from an `_1` or
 * `_2` suffix that selects the controller. Sticks, triggers and the left-side D-pad directions are
 * analog axes compared against thresholds. Face buttons, bumpers and stick clicks are plain button
 * reads. Each frame, Update separately samples two configurable axes into public fields where they
 * can be watched. Every name used must be defined in the Input Manager.
 */
using UnityEngine;

public class ControllerManager : MonoBehaviour
{
	public enum ButtonName
	{
		StickUp,
		StickDown,
		StickLeft,
		StickRight,
		StickPress,
		ButtonUp,
		ButtonDown,
		ButtonLeft,
		ButtonRight,
		Bumper,
		Trigger,
	}
	
	public enum ControllerIndex
	{
		First,
		Second
	}

	public enum ControllerSide
	{
		Right,
		Left
	}
	
	/// <summary>
	/// Hold the readings of checkAxis1 and checkAxis2 from the most recent frame; only Update
	/// writes them.
	/// </summary>
	public float value1;
	public float value2;
	
	/// <summary>
	/// Axis names that Update samples, settable per instance; by default they are the first
	/// controller's D-pad Y and X axes.
	/// </summary>
	public string checkAxis1 = "DPad_YAxis_1";
	public string checkAxis2 = "DPad_XAxis_1";
	
	/// <summary>
	/// Input Manager names where the `_1` suffix belongs to ControllerIndex.First and `_2` to
	/// Second. They are static and not readonly, so reassigning one at runtime changes what
	/// IsPressed reads for every caller.
	/// </summary>
	public static string L_XAxis_1 = "L_XAxis_1";
	public static string L_XAxis_2 = "L_XAxis_2";
	public static string L_YAxis_1 = "L_YAxis_1";
	public static string L_YAxis_2 = "L_YAxis_2";
	public static string R_XAxis_1 = "R_XAxis_1";
	public static string R_XAxis_2 = "R_XAxis_2";
	public static string R_YAxis_1 = "R_YAxis_1";
	public static string R_YAxis_2 = "R_YAxis_2";
	
	public static string LS_1 = "LS_1";
	public static string LS_2 = "LS_2";
	public static string RS_1 = "RS_1";
	public static string RS_2 = "RS_2";
	
	public static string A_1 = "A_1";
	public static string A_2 = "A_2";
	public static string B_1 = "B_1";
	public static string B_2 = "B_2";
	public static string X_1 = "X_1";
	public static string X_2 = "X_2";
	public static string Y_1 = "Y_1";
	public static string Y_2 = "Y_2";
	
	public static string TriggersR_1 = "TriggersR_1";
	public static string TriggersR_2 = "TriggersR_2";
	public static string TriggersL_1 = "TriggersL_1";
	public static string TriggersL_2 = "TriggersL_2";
	public static string LB_1 = "LB_1";
	public static string LB_2 = "LB_2";
	public static string RB_1 = "RB_1";
	public static string RB_2 = "RB_2";
	
	public static string DPad_XAxis_1 = "DPad_XAxis_1";
	public static string DPad_XAxis_2 = "DPad_XAxis_2";
	public static string DPad_YAxis_1 = "DPad_YAxis_1";
	public static string DPad_YAxis_2 = "DPad_YAxis_2";
	
	public static string Back_1 = "Back_1";
	public static string Back_2 = "Back_2";
	public static string Start_1 = "Start_1";
	public static string Start_2 = "Start_2";

    /// <summary>
    /// Axis readings run from -1 to 1 and must pass these values strictly. With the stick threshold
    /// of 0.65, a reading of -0.7 on a stick Y axis counts as StickUp, while -0.65 or -0.6 does
    /// not.
    /// </summary>
    public static float DPadAxisThreshold = 0.4f;
    public static float StickAxisThreshold = 0.65f;
    public static float TriggerAxisThreshold = 0.5f;
	
	void Update ()
	{
		value1 = Input.GetAxis (checkAxis1);
		value2 = Input.GetAxis (checkAxis2);
	}
	
	/// <summary>
	/// Each case picks the key by controller index first and side second, then either reads a
	/// button or compares the axis with a threshold. Every named case returns, so control falls
	/// through only for values outside the enum.
	/// </summary>
	public static bool IsPressed(ControllerIndex controllerIndex, ControllerSide side, ButtonName buttonName)
	{
		string axisKey = string.Empty;
		
		switch (buttonName) {
		// On the stick Y axes, up is the negative direction, so StickUp tests below the negative
		// threshold and StickDown tests above the positive one.
		case ButtonName.StickUp:
            if (controllerIndex == ControllerIndex.First)
            {
                if (side == ControllerSide.Right)
                {
                    axisKey = R_YAxis_1;
                }
                else
                {
                    axisKey = L_YAxis_1;
                }
            }
            else
            {
                if (side == ControllerSide.Right)
                {
                    axisKey = R_YAxis_2;
                }
                else
                {
                    axisKey = L_YAxis_2;
                }
            }
            return Input.GetAxis(axisKey) < -StickAxisThreshold;

		case ButtonName.StickDown:
			if(controllerIndex == ControllerIndex.First)
			{
				if(side == ControllerSide.Right)
				{
					axisKey = R_YAxis_1;
				}
				else
				{
					axisKey = L_YAxis_1;
				}
			}
			else
			{
				if(side == ControllerSide.Right)
				{
					axisKey = R_YAxis_2;
				}
				else
				{
					axisKey = L_YAxis_2;
				}
			}
            return Input.GetAxis(axisKey) > StickAxisThreshold;

		// Left on the stick X axes is negative, so StickLeft tests below the negative threshold
		// and StickRight tests above the positive one.
		case ButtonName.StickLeft:
			if(controllerIndex == ControllerIndex.First)
			{
				if(side == ControllerSide.Right)
				{
					axisKey = R_XAxis_1;
				}
				else
				{
					axisKey = L_XAxis_1;
				}
			}
			else
			{
				if(side == ControllerSide.Right)
				{
					axisKey = R_XAxis_2;
				}
				else
				{
					axisKey = L_XAxis_2;
				}
			}
            return Input.GetAxis(axisKey) < -StickAxisThreshold;
			
		case ButtonName.StickRight:
			if(controllerIndex == ControllerIndex.First)
			{
				if(side == ControllerSide.Right)
				{
					axisKey = R_XAxis_1;
				}
				else
				{
					axisKey = L_XAxis_1;
				}
			}
			else
			{
				if(side == ControllerSide.Right)
				{
					axisKey = R_XAxis_2;
				}
				else
				{
					axisKey = L_XAxis_2;
				}
			}
            return Input.GetAxis(axisKey) > StickAxisThreshold;

		// The right side maps directions to the Y, A, X and B buttons. The left side reads the
		// same direction from the D-pad, where up is positive Y, the opposite sign to the sticks:
		// DPad_YAxis_1 at 1 makes ButtonUp true and ButtonDown false.
		case ButtonName.ButtonUp:
			if(controllerIndex == ControllerIndex.First)
			{
				if(side == ControllerSide.Right)
				{
					return Input.GetButton(Y_1);
				}
				else
				{
					return Input.GetAxis(DPad_YAxis_1) > DPadAxisThreshold;
				}
			}
			else
			{
				if(side == ControllerSide.Right)
				{
					return Input.GetButton(Y_2);
				}
				else
				{
					return Input.GetAxis(DPad_YAxis_2) > DPadAxisThreshold;
				}
			}
			
		case ButtonName.ButtonDown:
			if(controllerIndex == ControllerIndex.First)
			{
				if(side == ControllerSide.Right)
				{
					return Input.GetButton(A_1);
				}
				else
				{
					return Input.GetAxis(DPad_YAxis_1) < -DPadAxisThreshold;
				}
            }
            else
            {
                if (side == ControllerSide.Right)
                {
                    return Input.GetButton(A_2);
                }
                else
                {
                    return Input.GetAxis(DPad_YAxis_2) < - DPadAxisThreshold;
                }
			}
			
		case ButtonName.ButtonLeft:
			if(controllerIndex == ControllerIndex.First)
			{
				if(side == ControllerSide.Right)
				{
					return Input.GetButton(X_1);
				}
				else
				{
					return Input.GetAxis(DPad_XAxis_1) < -DPadAxisThreshold;
				}
			}
			else
			{
				if(side == ControllerSide.Right)
				{
					return Input.GetButton(X_2);
				}
				else
				{
					return Input.GetAxis(DPad_XAxis_2) < -DPadAxisThreshold;
				}
			}
			
		case ButtonName.ButtonRight:
			if(controllerIndex == ControllerIndex.First)
			{
				if(side == ControllerSide.Right)
				{
					return Input.GetButton(B_1);
				}
				else
				{
					return Input.GetAxis(DPad_XAxis_1) > DPadAxisThreshold;
				}
			}
			else
			{
				if(side == ControllerSide.Right)
				{
					return Input.GetButton(B_2);
				}
				else
				{
					return Input.GetAxis(DPad_XAxis_2) > DPadAxisThreshold;
				}
			}
			
		// Bumpers are digital, so axisKey holds a button name here and Input.GetButton reads it.
		case ButtonName.Bumper:
			if(controllerIndex == ControllerIndex.First)
			{
				if(side == ControllerSide.Right)
				{
					axisKey = RB_1;
				}
				else
				{
					axisKey = LB_1;
				}
			}
			else
			{
				if(side == ControllerSide.Right)
				{
					axisKey = RB_2;
				}
				else
				{
					axisKey = LB_2;
				}
			}
			return Input.GetButton(axisKey);

		// Only the positive direction counts. A trigger axis at 0.6 is pressed, while 0.5 or any
		// negative value is not.
		case ButtonName.Trigger:
			if(controllerIndex == ControllerIndex.First)
			{
				if(side == ControllerSide.Right)
				{
					axisKey = TriggersR_1;
				}
				else
				{
					axisKey = TriggersL_1;
				}
			}
			else
			{
				if(side == ControllerSide.Right)
				{
					axisKey = TriggersR_2;
				}
				else
				{
					axisKey = TriggersL_2;
				}
			}
			return Input.GetAxis(axisKey) > TriggerAxisThreshold;

		// Stick clicks are read as buttons, like the bumpers.
		case ButtonName.StickPress:
			if(controllerIndex == ControllerIndex.First)
			{
				if(side == ControllerSide.Right)
				{
					axisKey = RS_1;
				}
				else
				{
					axisKey = LS_1;
				}
			}
			else
			{
				if(side == ControllerSide.Right)
				{
					axisKey = RS_2;
				}
				else
				{
					axisKey = LS_2;
				}
			}
            return Input.GetButton(axisKey);
		}
		
		return false;
	}
}
