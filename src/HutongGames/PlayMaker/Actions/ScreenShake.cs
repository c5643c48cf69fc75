/*
 * Animates a camera's orthographic size and a sun-shafts effect's intensity from two curves
 * sampled at the elapsed state time. Both sampled values are also mirrored into FSM floats.
 */
using UnityEngine;
using System.Linq;
using Random = System.Random; 
//example see http://answers.unity3d.com/questions/435044/how-to-shake-the-camera-a-little-bit-when-ur-char.html
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class ScreenShake : FsmStateAction
	{
		public FsmAnimationCurve shake;
		public FsmAnimationCurve bloomIntensity;
		public Camera camera;
		public FsmFloat time;
		public FsmFloat sizeValue;
		public FsmFloat bloomValue;
		public UnityStandardAssets.ImageEffects.SunShafts bloom;
		public override void OnEnter()
		{
			time.Value = 0;
		}
		
		public override void OnUpdate()
		{
			time.Value+=Time.deltaTime;
			sizeValue.Value =  shake.curve.Evaluate(time.Value);
			camera.orthographicSize = sizeValue.Value;
			
			bloomValue.Value =  bloomIntensity.curve.Evaluate(time.Value);
			bloom.sunShaftIntensity = bloomValue.Value;
			
			// Only the shake curve's last key decides when to finish; e.g. with that key at 0.5 s,
			// the first frame past 0.5 s ends the action, whatever the bloom curve's length.
			if(shake.curve.keys.Last().time<time.Value)
			{
				Finish();
			}
			
		}
	}
}
