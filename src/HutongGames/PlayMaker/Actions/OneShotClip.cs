/*
 * Plays an AudioSource once, optionally with a new clip and restarted from zero, then sends
 * sendEvent and finishes once the source stops playing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class OneShotClip : FsmStateAction
	{

		public AudioSource source;
		public AudioClip clip;
		public FsmBool reset = true;
		
		public FsmEvent sendEvent;

	
		public override void OnEnter()
		{
	
			if(clip!=null)
			{
				source.clip = clip;
			}
			if(reset.Value)
			{
				source.time = 0;
				source.Play();
			}
			// Looping is cleared so that isPlaying can turn false.
			source.loop = false;
		}
		
		public override void OnUpdate()
		{
			if(source == null)
			{
				Finish();
				return;
			}

			if(!source.isPlaying)
			{
				Fsm.Event(sendEvent);
				Finish();
			}
		}
	}
}
