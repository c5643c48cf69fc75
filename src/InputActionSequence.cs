/*
 * Holds the ordered array of paired actions that InputListener reads, through an FSM object
 * variable, as the steps of one run.
 */
using UnityEngine;

public class InputActionSequence : UnityEngine.Object
{
	public DoubleInputAction[] inputActions;
}
