/*
 * Finishes the PlayMaker state once the target's Animator is in the named state on the chosen
 * layer. It checks on entry and again on every update until the state matches. The Animator is
 * looked up once and then cached.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Norvabex")]
	public class AnimatorStateReached : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(Animator))]
		[Tooltip("The target. An Animator component and a PlayMakerAnimatorProxy component are required")]
		public FsmOwnerDefault gameObject;
		public FsmInt layerIndex;
		public FsmString stateName;
		
		private Animator _animator;

		/// <summary>
		/// The lookup runs on first access only. A target that changes later is not picked up.
		/// </summary>
		private Animator animator {
			get { 
				if (_animator == null)
				{
					_animator = Fsm.GetOwnerDefaultTarget(gameObject).gameObject.GetComponent<Animator>();
				}
				
				return _animator;
			}
		}

		public override void OnEnter()
		{
			if( stateReached () )
				Finish();
		}

		public override void OnUpdate()
		{
			if( stateReached () )
				Finish();
		}
		
		public bool stateReached()
		{
			// IsName tests the current state, so the action does not finish while a transition is
			// only heading toward stateName.
			AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(layerIndex.Value);
			return stateInfo.IsName(stateName.Value);
		}
	}
}
