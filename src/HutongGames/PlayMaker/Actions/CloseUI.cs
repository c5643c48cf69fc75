/*
 * On entering the state, finds the left and right player control panels by their paths under
 * Canvas, hides both, then finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("UI")]
    [Tooltip("Closes the UI")]
    public class CloseUI : FsmStateAction
    {
        public override void OnEnter()
        {
            GameObject.Find("Canvas/LeftPlayersControls").GetComponent<PlayersUIControllers>().Hide();
            GameObject.Find("Canvas/RightPlayersControls").GetComponent<PlayersUIControllers>().Hide();
            Finish();
        }
    }
}
