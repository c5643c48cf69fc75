/*
 * Reads a DoubleInputAction from an FSM variable and configures the RightPlayersControls panel
 * under the Canvas, using the same slot and sprite rules as the left-panel action. The panel's
 * left slot always shows the action on the left controller side and its right slot the other
 * action. Each action picks one sprite, or two for combos, from the SpritesLoader dictionaries and
 * sets the slot's mashing pulse through SendMessage. Because the two switches run in sequence,
 * later calls override earlier mashing flags. The action finishes in the same frame it enters.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
// Used upon entering to next ritual step. 
// Tells UI what to show up on left and right
[ActionCategory("UI")]
[Tooltip("Updates the UI")]
public class UpdateUISecond : FsmStateAction {
	
	/// <summary>
	/// Expected to hold a DoubleInputAction; OnEnter casts it without checking.
	/// </summary>
	public FsmObject action;
	
	public override void OnEnter()
	{
		DoubleInputAction doubleAction = (DoubleInputAction)action.Value;
		
		
		GameObject uiController = null;
		// The panel is searched for among the Canvas's direct children only; if more than one
		// matches, the last one is used.
		Transform canvas = GameObject.Find("Canvas").transform;
		
		for(int i = 0; i < canvas.childCount; i++)
		{
			GameObject child = canvas.GetChild(i).gameObject;
			if(child.name=="RightPlayersControls")
			{
				uiController=child;
			}
		}
		
		// These two keys belong to the left and right slots respectively, regardless of which
		// input action they come from.
		string spriteActionOne;
		string spriteActionTwo;
		// The branch is chosen by InputAction1's side alone; any side other than Left swaps which
		// action fills which slot.
		if(doubleAction.InputAction1.controllerSide == ControllerManager.ControllerSide.Left)
		{
			// Each key is the side name followed by the button name, with no separator, matching
			// SpritesLoader's dictionary keys.
			spriteActionOne = doubleAction.InputAction1.controllerSide.ToString()+doubleAction.InputAction1.buttonName.ToString();
			spriteActionTwo = doubleAction.InputAction2.controllerSide.ToString()+doubleAction.InputAction2.buttonName.ToString();
			
			
			// Both single-button types show one sprite and differ only in whether the slot pulses;
			// a type with no case here leaves the slot untouched.
			switch(doubleAction.InputAction1.Type)
			{
			case InputAction.InputActionType.Press:
				uiController.SendMessage("SetMashingLeft",false);
				uiController.SendMessage("SetSpriteLeft",SpritesLoader.Instance.ButtonsSprites[spriteActionOne]);
				break;
			case InputAction.InputActionType.Mash:
				uiController.SendMessage("SetMashingLeft",true);
				uiController.SendMessage("SetSpriteLeft",SpritesLoader.Instance.ButtonsSprites[spriteActionOne]);
				break;
			case InputAction.InputActionType.PressCombo:
				// Combos are cast to their concrete type so that the second button name is
				// reachable; both sprites are sent as one array.
				InputActionPressCombo    action1PC = (InputActionPressCombo)doubleAction.InputAction1;
				uiController.SendMessage("SetMashingLeft",false);
				uiController.SendMessage("SetSpriteLeftDouble",new Sprite[2]{SpritesLoader.Instance.ButtonsSprites[action1PC.controllerSide.ToString()+action1PC.buttonName.ToString()],SpritesLoader.Instance.ButtonsSprites[action1PC.controllerSide.ToString()+action1PC.buttonName2.ToString()]});
				break;
			case InputAction.InputActionType.MashCombo:
				// Example: InputAction1 MashCombo with InputAction2 Press ends with the left slot
				// pulsing and the right slot still, because the second switch clears the right
				// flag.
				InputActionMashCombo    action1MC = (InputActionMashCombo)doubleAction.InputAction1;
				uiController.SendMessage("SetMashingLeft",true);
				uiController.SendMessage("SetMashingRight",true);
				uiController.SendMessage("SetSpriteLeftDouble",new Sprite[2]{SpritesLoader.Instance.ButtonsSprites[action1MC.controllerSide.ToString()+action1MC.buttonName.ToString()],SpritesLoader.Instance.ButtonsSprites[action1MC.controllerSide.ToString()+action1MC.buttonName2.ToString()]});
				break;
				
			}
			
			// Running after the first switch, this one decides the right flag unless it leaves the
			// slot untouched.
			switch(doubleAction.InputAction2.Type)
			{
			case InputAction.InputActionType.Press:
				uiController.SendMessage("SetMashingRight",false);
				uiController.SendMessage("SetSpriteRight",SpritesLoader.Instance.ButtonsSprites[spriteActionTwo]);
				break;
			case InputAction.InputActionType.Mash:
				uiController.SendMessage("SetMashingRight",true);
				uiController.SendMessage("SetSpriteRight",SpritesLoader.Instance.ButtonsSprites[spriteActionTwo]);
				break;
			case InputAction.InputActionType.PressCombo:
				InputActionPressCombo action2PC = (InputActionPressCombo)doubleAction.InputAction2;
				uiController.SendMessage("SetMashingRight",false);
				uiController.SendMessage("SetSpriteRightDouble",new Sprite[2]{SpritesLoader.Instance.ButtonsSprites[action2PC.controllerSide.ToString()+action2PC.buttonName.ToString()],SpritesLoader.Instance.ButtonsSprites[action2PC.controllerSide.ToString()+action2PC.buttonName2.ToString()]});
				break;
			case InputAction.InputActionType.MashCombo:
				// Setting the left flag here overrides the first switch's choice for that slot.
				InputActionMashCombo action2MC = (InputActionMashCombo)doubleAction.InputAction2;
				uiController.SendMessage("SetMashingRight",true);
				uiController.SendMessage("SetMashingLeft",true);
				uiController.SendMessage("SetSpriteRightDouble",new Sprite[2]{SpritesLoader.Instance.ButtonsSprites[action2MC.controllerSide.ToString()+action2MC.buttonName.ToString()],SpritesLoader.Instance.ButtonsSprites[action2MC.controllerSide.ToString()+action2MC.buttonName2.ToString()]});
				break;
				
			}
			
			
		}
		else
		{
			// Swapped case: the second action goes to the left slot and the first to the right.
			spriteActionOne = doubleAction.InputAction2.controllerSide.ToString()+doubleAction.InputAction2.buttonName.ToString();
			spriteActionTwo = doubleAction.InputAction1.controllerSide.ToString()+doubleAction.InputAction1.buttonName.ToString();

			// InputAction1 now fills the right slot; combo sprites come from its own fields, not
			// from spriteActionTwo.
			switch(doubleAction.InputAction1.Type)
			{
			case InputAction.InputActionType.Press:
				uiController.SendMessage("SetMashingRight",false);
				uiController.SendMessage("SetSpriteRight",SpritesLoader.Instance.ButtonsSprites[spriteActionTwo]);
				break;
			case InputAction.InputActionType.Mash:
				uiController.SendMessage("SetMashingRight",true);
				uiController.SendMessage("SetSpriteRight",SpritesLoader.Instance.ButtonsSprites[spriteActionTwo]);
				break;
			case InputAction.InputActionType.PressCombo:
				InputActionPressCombo action1PC = (InputActionPressCombo)doubleAction.InputAction1;
				uiController.SendMessage("SetMashingRight",false);
				uiController.SendMessage("SetSpriteRightDouble",new Sprite[2]{SpritesLoader.Instance.ButtonsSprites[action1PC.controllerSide.ToString()+action1PC.buttonName.ToString()],SpritesLoader.Instance.ButtonsSprites[action1PC.controllerSide.ToString()+action1PC.buttonName2.ToString()]});
				break;
			case InputAction.InputActionType.MashCombo:
				InputActionMashCombo action1MC = (InputActionMashCombo)doubleAction.InputAction1;
				uiController.SendMessage("SetMashingRight",true);
				uiController.SendMessage("SetMashingLeft",true);
				uiController.SendMessage("SetSpriteRightDouble",new Sprite[2]{SpritesLoader.Instance.ButtonsSprites[action1MC.controllerSide.ToString()+action1MC.buttonName.ToString()],SpritesLoader.Instance.ButtonsSprites[action1MC.controllerSide.ToString()+action1MC.buttonName2.ToString()]});
				break;
				
			}
			
			// As the last switch, its SetMashingLeft call is final for the left slot; a MashCombo
			// here also turns the right flag on.
			switch(doubleAction.InputAction2.Type)
			{
			case InputAction.InputActionType.Press:
				uiController.SendMessage("SetMashingLeft",false);
				uiController.SendMessage("SetSpriteLeft",SpritesLoader.Instance.ButtonsSprites[spriteActionOne]);
				break;
			case InputAction.InputActionType.Mash:
				uiController.SendMessage("SetMashingLeft",true);
				uiController.SendMessage("SetSpriteLeft",SpritesLoader.Instance.ButtonsSprites[spriteActionOne]);
				break;
			case InputAction.InputActionType.PressCombo:
				InputActionPressCombo    action2PC = (InputActionPressCombo)doubleAction.InputAction2;
				uiController.SendMessage("SetMashingLeft",false);
				uiController.SendMessage("SetSpriteLeftDouble",new Sprite[2]{SpritesLoader.Instance.ButtonsSprites[action2PC.controllerSide.ToString()+action2PC.buttonName.ToString()],SpritesLoader.Instance.ButtonsSprites[action2PC.controllerSide.ToString()+action2PC.buttonName2.ToString()]});
				break;
			case InputAction.InputActionType.MashCombo:
				InputActionMashCombo    action2MC = (InputActionMashCombo)doubleAction.InputAction2;
				uiController.SendMessage("SetMashingLeft",true);
				uiController.SendMessage("SetMashingRight",true);
				uiController.SendMessage("SetSpriteLeftDouble",new Sprite[2]{SpritesLoader.Instance.ButtonsSprites[action2MC.controllerSide.ToString()+action2MC.buttonName.ToString()],SpritesLoader.Instance.ButtonsSprites[action2MC.controllerSide.ToString()+action2MC.buttonName2.ToString()]});
				break;
			}
		}

		
		// Finishing here means the UI change takes effect within the single frame of entering the
		// state.
		Finish();
		
	}
}
}
