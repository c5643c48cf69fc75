/*
 * Each update, stores the largest value in percs into largestPerc.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Norvabex")]
    public class ComputeLargestPerc : FsmStateAction
    {
        public FsmFloat largestPerc;
        public FsmFloat[] percs;

        public override void OnUpdate()
        {
            // Starts from the first element, so percs needs at least one entry. For example, 0.2,
            // 0.9 and 0.5 give 0.9.
            float currentLargest = percs[0].Value;

            for (int i = 1; i < percs.Length; i++)
            {
                currentLargest = Mathf.Max(currentLargest, percs[i].Value);
            }

            largestPerc.Value = currentLargest;
        }
    }
}
