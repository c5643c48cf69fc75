/*
 * Two PlayMaker actions that each find a named child under the object called "Canvas". They send
 * it "PlayOutAnimation" and then "Hide" through SendMessage, and finish in the same frame. The
 * first targets "LeftPlayersControls" and the second "RightPlayersControls". If no child has the
 * name, gameobject stays null and the SendMessage call throws.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("UI")]
	[Tooltip ("Hides the UI")]
	public class HideUIFirst : FsmStateAction
	{
		public override void OnEnter ()
		{
			GameObject gameobject = null;
			Transform canvasTransform = GameObject.Find ("Canvas").transform;
			// Scans every direct child of the Canvas and keeps the last one whose name matches.
			for (int i = 0; i < canvasTransform.childCount; i++) {
				var child = canvasTransform.GetChild (i).gameObject;
				if (child.name == "LeftPlayersControls") {
					gameobject = child;
				}
			}
			// SendMessage runs the receivers at once, so the out animation is started before Hide
			// is called.
			gameobject.SendMessage ("PlayOutAnimation");

			gameobject.SendMessage ("Hide");

			Finish ();
		}
	}

	[Tooltip ("Hides the UI")]
	[ActionCategory("UI")]
	public class HideUISecond : FsmStateAction
	{
		/// <summary>
		/// Same steps as HideUIFirst, but for the child named "RightPlayersControls".
		/// </summary>
		public override void OnEnter ()
		{
			GameObject gameobject = null;
			Transform canvasTransform = GameObject.Find ("Canvas").transform;
			for (int i = 0; i < canvasTransform.childCount; i++) {
				GameObject child = canvasTransform.GetChild (i).gameObject;

				if (child.name == "RightPlayersControls") {
					gameobject = child;
				}
			}
			gameobject.SendMessage ("PlayOutAnimation");

			gameobject.SendMessage ("Hide");
			Finish ();
		}
	}
}
