/*
 * Counts how many of the three saved level results equal "left", then fires LeftEvent if at least
 * two do and RightEvent otherwise.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class MedalSide : FsmStateAction
	{
		public FsmEvent RightEvent;

		public FsmEvent LeftEvent;

		public override void OnEnter ()
		{
			int nLeft = 0;
			nLeft += PlayerPrefs.GetString ("raindance") == "left" ? 1 : 0;
			nLeft += PlayerPrefs.GetString ("summoning") == "left" ? 1 : 0;
			nLeft += PlayerPrefs.GetString ("exorcism") == "left" ? 1 : 0;

			// Example: "left", "right", "left" gives 2 and fires LeftEvent. Keys that were never
			// saved return an empty string and do not count as "left".
			if (nLeft > 1) {
				Fsm.Event (LeftEvent);
			} else {
				Fsm.Event (RightEvent);
			}
		}
	}
}
