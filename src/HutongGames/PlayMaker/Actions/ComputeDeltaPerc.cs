/*
 * Each update, writes rightPerc minus leftPerc into deltaPerc; for example, 0.7 and 0.4 give 0.3.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class ComputeDeltaPerc : FsmStateAction
	{
        public FsmFloat deltaPerc;
        public FsmFloat leftPerc;
        public FsmFloat rightPerc;

        public override void OnUpdate()
        {
            deltaPerc.Value = rightPerc.Value - leftPerc.Value;
        }
	}	
}
