// Stand-in for Unity's audio mixer (UnityEngine.Audio), which cannot be had here: a transition
// only leaves on the mixer which snapshot it moves to, and over how long. Nothing is heard.
namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		public AudioMixerSnapshot target;

		public float transitionTime;
	}

	public class AudioMixerSnapshot : Object
	{
		public AudioMixer audioMixer;

		public void TransitionTo (float timeToReach)
		{
			audioMixer.target = this;
			audioMixer.transitionTime = timeToReach;
		}
	}
}
