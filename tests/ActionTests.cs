using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.Audio;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static ControllerManager;

public class ActionTests
{
	readonly Fsm fsm = new Fsm (new GameObject ("Owner"));

	[Fact]
	public void ButtonFeedbackShowsWhileThisSidesInputIsMetAlone ()
	{
		var renderer = fsm.GameObject.AddComponent<SpriteRenderer> ();
		var pair = new DoubleInputAction (ButtonName.Bumper, ButtonName.StickPress);
		var feedback = new ButtonFeedback {
			currentAction = new FsmObject { Value = pair },
			controllerSide = new FsmEnum { Value = ControllerSide.Right },
			controllerIndex = new FsmEnum { Value = ControllerIndex.First },
		};
		// The frame is set before Enter so the action's first check sees the right stick press;
		// the renderer is lit only while RS_1 is held alone, and the left bumper never lights it.
		Host.SetFrame ("RS_1");
		fsm.Enter (feedback);
		Assert.True (renderer.enabled);
		Play.Frames (1, "RS_1 A_1", fsm.Tick);
		Assert.False (renderer.enabled);
		Play.Frames (1, "LB_1", fsm.Tick);
		Assert.False (renderer.enabled);
		(pair.InputAction1, pair.InputAction2) = (pair.InputAction2, pair.InputAction1);
		// Swapping the pair's order must not change which press lights the right side.
		Play.Frames (1, "RS_1", fsm.Tick);
		Assert.True (renderer.enabled);
		Play.Frames (1, "RS_1 A_1", fsm.Tick);
		Assert.False (renderer.enabled);
	}

	[Fact]
	public void ProgressFiguresGiveTheLeadAndTheLargest ()
	{
		// The lead is 0.7 − 0.4 = 0.3, checked to five digits for float rounding; the largest of
		// 0.2, 0.9 and 0.5 is 0.9.
		var delta = new ComputeDeltaPerc { deltaPerc = new FsmFloat (), leftPerc = 0.4f, rightPerc = 0.7f };
		var largest = new ComputeLargestPerc { largestPerc = new FsmFloat (), percs = new FsmFloat[] { 0.2f, 0.9f, 0.5f } };
		fsm.Enter (delta);
		fsm.Enter (largest);
		fsm.Tick ();
		Assert.Equal (0.3f, delta.deltaPerc.Value, 5);
		Assert.Equal (0.9f, largest.largestPerc.Value);
	}

	[Fact]
	public void MusicStepsLoopsAndMixesByProgress ()
	{
		FsmFloat perc = FsmVariables.GlobalVariables.GetFsmFloat ("perc");
		perc.Value = 0.1f;
		var levels = new Fsm (null);
		// The step finds "perc" by name among the global variables, the same FsmFloat set above;
		// 0.1 lies under from = 0.25, so entering sends down, both bounds send nothing and 0.6
		// sends up.
		levels.Enter (new LevelStep { from = 0.25f, to = 0.5f, percVarName = new FsmString { Value = "perc" }, stepDownEvent = new FsmEvent ("down"), stepUpEvent = new FsmEvent ("up") });
		Assert.Equal ("down", Play.Sent (levels));
		foreach (var (value, sent) in new[] { (0.25f, ""), (0.5f, ""), (0.6f, "up") }) {
			perc.Value = value;
			levels.Tick ();
			Assert.Equal (sent, Play.Sent (levels));
		}

		var mixer = new AudioMixer ();
		var snapshot = new AudioMixerSnapshot { audioMixer = mixer };
		var audio = fsm.GameObject.AddComponent<AudioSource> ();
		audio.clip = new AudioClip { length = 1 };
		audio.loop = true;
		audio.Play ();
		var currIndex = new FsmInt ();
		// Entering with currIndex 0 under index 1 sends prev and moves the mixer to the snapshot
		// over 2 s; 25 frames (1.25 s, past one wrap of the 1 s clip) with equal indexes send
		// nothing.
		fsm.Enter (new TrackLoop { audio = audio, snapshot = snapshot, nextEvent = new FsmEvent ("next"), prevEvent = new FsmEvent ("prev"), index = 1, currIndex = currIndex, transitionTime = 2f });
		Assert.Equal (("prev", snapshot, 2f), (Play.Sent (fsm), mixer.target, mixer.transitionTime));
		currIndex.Value = 1;
		Play.Frames (25, "", fsm.Tick);
		Assert.Equal ("", Play.Sent (fsm));
		currIndex.Value = 2;
		Play.Frames (20, "", fsm.Tick);
		Assert.Equal ("next", Play.Sent (fsm));
		currIndex.Value = 0;
		Play.Frames (20, "", fsm.Tick);
		Assert.Equal ("prev", Play.Sent (fsm));

		var other = new AudioMixerSnapshot { audioMixer = mixer };
		var transition = new MixerTransition { snapshot = other };
		// Without a time given, the transition finishes at once and takes 1.5 s.
		fsm.Enter (transition);
		Assert.Equal ((true, other, 1.5f), (transition.Finished, mixer.target, mixer.transitionTime));
	}

	[Fact]
	public void SoundsPlayAndFinishWhenPlaybackEnds ()
	{
		var source = fsm.GameObject.AddComponent<AudioSource> ();
		source.clip = new AudioClip { length = 5 };
		source.loop = true;
		source.Play ();
		Play.Frames (10, "", fsm.Tick);
		var clip = new AudioClip { length = 1 };
		var shot = new OneShotClip { source = source, clip = clip, sendEvent = new FsmEvent ("done") };
		// Entering swaps in the one-second clip from its start without looping, so 19 frames (0.95
		// s) leave the action running and 21 (1.05 s) finish it with done.
		fsm.Enter (shot);
		Assert.Equal ((clip, 0f, false), (source.clip, source.time, source.loop));
		Play.Frames (19, "", fsm.Tick);
		Assert.False (shot.Finished);
		Play.Frames (2, "", fsm.Tick);
		Assert.Equal ((true, "done"), (shot.Finished, Play.Sent (fsm)));

		source.Play ();
		Play.Frames (10, "", fsm.Tick);
		// Ten frames after Play the position is 0.5 s; reset false keeps it, and the range allows
		// for drift in the summed clock.
		fsm.Enter (new OneShotClip { source = source, reset = false });
		Assert.InRange (source.time, 0.45f, 0.55f);

		var play = new PlayAudioSource { source = source };
		var wait = new PlayAudioSource { source = source, waitForEnd = true };
		// The plain play finishes at once; the waiting one holds until the one-second clip ends.
		fsm.Enter (play);
		fsm.Enter (wait);
		Assert.Equal ((true, false, true), (play.Finished, wait.Finished, source.isPlaying));
		Play.Frames (19, "", fsm.Tick);
		Assert.False (wait.Finished);
		Play.Frames (2, "", fsm.Tick);
		Assert.True (wait.Finished);
	}

	[Fact]
	public void MainMenuPlaysQuitsAndShowsCreditsFromTheGamepads ()
	{
		fsm.Enter (new MainMenuWait { PlayEvent = new FsmEvent ("play"), QuitEvent = new FsmEvent ("quit"), CreditsEvent = new FsmEvent ("credits") });
		// The S key starts, as do all four stick presses of both pads held together; three of them
		// send nothing.
		Play.Frames (1, "S", fsm.Tick);
		Assert.Equal ("play", Play.Sent (fsm));
		Play.Frames (1, "LS_1 RS_1 LS_2", fsm.Tick);
		Assert.Equal ("", Play.Sent (fsm));
		Play.Frames (1, "LS_1 RS_1 LS_2 RS_2", fsm.Tick);
		Assert.Equal ("play", Play.Sent (fsm));

		// With a released frame between, 30 frames of Back_1 then 30 of Back_2 send nothing;
		// Back_2 held 45 frames in a row sends quit more than once, as Start_1 does credits.
		Play.Frames (30, "Back_1", fsm.Tick);
		Play.Frames (1, "", fsm.Tick);
		Play.Frames (30, "Back_2", fsm.Tick);
		Assert.Equal ("", Play.Sent (fsm));
		Play.Frames (15, "Back_2", fsm.Tick);
		Assert.Matches ("^quit(, quit)+$", Play.Sent (fsm));
		Play.Frames (45, "Start_1", fsm.Tick);
		Assert.Matches ("^credits(, credits)+$", Play.Sent (fsm));
	}

	[Fact]
	public void MedalGoesLeftWithTwoOfThreeLevels ()
	{
		// With one level left, one right and exorcism unset (read as an empty string) the medal
		// goes right; exorcism set to left makes two of three.
		PlayerPrefs.SetString ("raindance", "left");
		PlayerPrefs.SetString ("summoning", "right");
		var medal = new MedalSide { LeftEvent = new FsmEvent ("left"), RightEvent = new FsmEvent ("right") };
		fsm.Enter (medal);
		Assert.Equal ("right", Play.Sent (fsm));
		PlayerPrefs.SetString ("exorcism", "left");
		fsm.Enter (medal);
		Assert.Equal ("left", Play.Sent (fsm));
	}

	[Fact]
	public void ScreenShakeFollowsBothCurvesUntilTheShakeEnds ()
	{
		var camera = fsm.GameObject.AddComponent<Camera> ();
		var bloom = fsm.GameObject.AddComponent<SunShafts> ();
		var shake = new ScreenShake {
			shake = new FsmAnimationCurve { curve = new AnimationCurve (new Keyframe (0, 5), new Keyframe (1, 6)) },
			bloomIntensity = new FsmAnimationCurve { curve = new AnimationCurve (new Keyframe (0, 0), new Keyframe (2, 4)) },
			camera = camera, bloom = bloom, time = 7f, sizeValue = new FsmFloat (), bloomValue = new FsmFloat (),
		};
		fsm.Enter (shake);
		// Ten frames put both curves at 0.5 s: shake 5 + (6 − 5) · 0.5 = 5.5, bloom 4 · 0.5 / 2 =
		// 1. The shake is still on at 0.95 s and done at 1.05 s, leaving the camera at the end
		// value 6.
		Play.Frames (10, "", fsm.Tick);
		Assert.Equal (5.5f, camera.orthographicSize, 3);
		Assert.Equal (1f, bloom.sunShaftIntensity, 3);
		Play.Frames (9, "", fsm.Tick);
		Assert.False (shake.Finished);
		Play.Frames (2, "", fsm.Tick);
		Assert.True (shake.Finished);
		Assert.Equal (6f, camera.orthographicSize);
	}

	[Fact]
	public void AnimatorStateReachedFinishesOnceTheLayerIsInTheState ()
	{
		var animator = fsm.GameObject.AddComponent<Animator> ();
		animator.Play ("Open", 1);
		// An empty FsmOwnerDefault resolves to the Fsm's owner, which holds the animator; layer 1
		// is already in Open so entering finishes, while layer 0 has no state and waits until Play
		// sets it.
		var reached = new AnimatorStateReached { gameObject = new FsmOwnerDefault (), layerIndex = 1, stateName = new FsmString { Value = "Open" } };
		fsm.Enter (reached);
		Assert.True (reached.Finished);
		var waiting = new AnimatorStateReached { gameObject = new FsmOwnerDefault (), layerIndex = 0, stateName = new FsmString { Value = "Open" } };
		fsm.Enter (waiting);
		fsm.Tick ();
		Assert.False (waiting.Finished);
		animator.Play ("Open", 0);
		fsm.Tick ();
		Assert.True (waiting.Finished);
	}
}
