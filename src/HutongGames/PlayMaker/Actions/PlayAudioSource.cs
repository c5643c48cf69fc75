/*
 * Starts an AudioSource and either finishes at once or, with waitForEnd set, keeps polling until
 * the source stops or is gone.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class PlayAudioSource : FsmStateAction
	{
		public AudioSource source;
		public bool waitForEnd;

		public override void OnEnter()
		{
			source.Play();
			if(!waitForEnd)
			{
				Finish();
			}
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
				Finish();
			}
		}
	}
}
