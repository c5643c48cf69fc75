/*
 * Turns the owner's SpriteRenderer on or off to show whether one side's half of a
 * DoubleInputAction is satisfied for the chosen controller. Satisfied means verified and not
 * violated. currentAction must hold a DoubleInputAction, and the two enum variables are cast to
 * the ControllerManager side and index types.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
    public class ButtonFeedback : FsmStateAction
    {
        public FsmObject currentAction;
        public FsmEnum controllerSide;
        public FsmEnum controllerIndex;

        /// <summary>
        /// Calling OnUpdate on entry sets the sprite from the first frame, without waiting one
        /// update.
        /// </summary>
        public override void OnEnter()
        {
            OnUpdate();
        }

        public override void OnUpdate()
        {
            DoubleInputAction doubleInputAction = (DoubleInputAction)currentAction.Value;
            
            // Whichever half is on the requested side drives the sprite. If InputAction1 is not on
            // that side, InputAction2 is used.
            if (doubleInputAction.InputAction1.controllerSide == (ControllerManager.ControllerSide)controllerSide.Value)
            {
                Owner.GetComponent<SpriteRenderer>().enabled = doubleInputAction.InputAction1.IsVerified((ControllerManager.ControllerIndex)controllerIndex.Value) && !doubleInputAction.InputAction1.IsViolated((ControllerManager.ControllerIndex)controllerIndex.Value);
            }
            else
            {
                Owner.GetComponent<SpriteRenderer>().enabled = doubleInputAction.InputAction2.IsVerified((ControllerManager.ControllerIndex)controllerIndex.Value) && !doubleInputAction.InputAction2.IsViolated((ControllerManager.ControllerIndex)controllerIndex.Value);
            }
        }
    }
}
