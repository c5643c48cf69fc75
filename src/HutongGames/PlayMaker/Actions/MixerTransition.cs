/*
 * Starts the audio mixer blending to the snapshot over timeToReach seconds and finishes right
 * away, without waiting for the blend to end.
 */
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.Audio;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class MixerTransition : FsmStateAction
	{
		public AudioMixerSnapshot snapshot;
		public FsmFloat timeToReach = 1.5f;

		public override void OnEnter ()
		{
			snapshot.TransitionTo (timeToReach.Value);
			base.Finish ();
		}
	}
}
