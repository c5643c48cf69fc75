/*
 * Watches a looping AudioSource and, each time playback wraps, sends nextEvent or prevEvent to its
 * own FSM depending on how currIndex compares with index.
 */
using UnityEngine;
using UnityEngine.Audio;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class TrackLoop : FsmStateAction
	{
		public AudioSource audio;
		public AudioMixerSnapshot snapshot;
		public FsmEvent nextEvent;
		public FsmEvent prevEvent;
		public FsmInt index;
		public FsmInt currIndex;
		public FsmFloat transitionTime = 0f;

		private float lastTime;
		public override void OnEnter()
		{
			// The comparison also runs once on entry, before the mixer snapshot transition starts.
			LoopFinished();
			snapshot.TransitionTo(transitionTime.Value);
			lastTime = audio.time;

		}
		
		public override void OnUpdate()
		{
			// A drop in playback time marks a wrap, e.g. 9.98 s last frame and 0.02 s now.
			if(audio.time < lastTime)
			{
				LoopFinished();

			}
			lastTime = audio.time;
		}

		public void LoopFinished()
		{
			// Equal indices, or a missing event, send nothing.
			if(currIndex.Value>index.Value && nextEvent!=null)
			{
				Fsm.Event(FsmEventTarget.Self, nextEvent);
			}
			else if(currIndex.Value<index.Value && prevEvent!=null)
			{
				Fsm.Event(FsmEventTarget.Self, prevEvent);
			}
		}
	}
}
