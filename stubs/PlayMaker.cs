// Stand-in for the PlayMaker plug-in (HutongGames.PlayMaker), which cannot be had here: the types
// that the game's actions use, and an FSM that a host enters actions in, ticks once a frame, and
// reads the events sent from. It has no states or transitions of its own: the host routes events.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class FsmStateAction
	{
		public Fsm Fsm { get; internal set; }

		public GameObject Owner => Fsm.GameObject;

		public bool Finished { get; private set; }

		public virtual void OnEnter ()
		{
		}

		public virtual void OnUpdate ()
		{
		}

		public void Finish ()
		{
			Finished = true;
		}
	}

	/// <summary>
	/// Runs the actions entered in it until they finish, and keeps the events they send, in order,
	/// for the host to read. An event that is null is not sent.
	/// </summary>
	public class Fsm
	{
		public GameObject GameObject { get; }

		public readonly List<FsmEvent> sentEvents = new List<FsmEvent> ();

		readonly List<FsmStateAction> actions = new List<FsmStateAction> ();

		public Fsm (GameObject owner)
		{
			GameObject = owner;
		}

		public void Enter (FsmStateAction action)
		{
			action.Fsm = this;
			actions.Add (action);
			action.OnEnter ();
		}

		public void Tick ()
		{
			foreach (FsmStateAction action in actions.ToArray ()) {
				if (!action.Finished) {
					action.OnUpdate ();
				}
			}
			actions.RemoveAll (action => action.Finished);
		}

		public void Event (FsmEvent fsmEvent)
		{
			if (fsmEvent != null) {
				sentEvents.Add (fsmEvent);
			}
		}

		public void Event (FsmEventTarget eventTarget, FsmEvent fsmEvent)
		{
			Event (fsmEvent);
		}

		public GameObject GetOwnerDefaultTarget (FsmOwnerDefault ownerDefault)
		{
			return ownerDefault.GameObject ?? GameObject;
		}
	}

	public class FsmEvent
	{
		public string Name { get; }

		public FsmEvent (string name)
		{
			Name = name;
		}
	}

	public class FsmEventTarget
	{
		public static FsmEventTarget Self { get; } = new FsmEventTarget ();
	}

	/// <summary>
	/// The FSM's owner, unless GameObject names another object.
	/// </summary>
	public class FsmOwnerDefault
	{
		public GameObject GameObject;
	}

	public class FsmFloat
	{
		public float Value;

		public static implicit operator FsmFloat (float value)
		{
			return new FsmFloat { Value = value };
		}
	}

	public class FsmInt
	{
		public int Value;

		public static implicit operator FsmInt (int value)
		{
			return new FsmInt { Value = value };
		}
	}

	public class FsmBool
	{
		public bool Value;

		public static implicit operator FsmBool (bool value)
		{
			return new FsmBool { Value = value };
		}
	}

	public class FsmString
	{
		public string Value;
	}

	public class FsmObject
	{
		public UnityEngine.Object Value;
	}

	public class FsmEnum
	{
		public Enum Value;
	}

	public class FsmAnimationCurve
	{
		public AnimationCurve curve;
	}

	/// <summary>
	/// The same name always gives the same variable.
	/// </summary>
	public class FsmVariables
	{
		public static FsmVariables GlobalVariables { get; } = new FsmVariables ();

		readonly Dictionary<string, FsmFloat> floats = new Dictionary<string, FsmFloat> ();

		public FsmFloat GetFsmFloat (string name)
		{
			if (!floats.TryGetValue (name, out FsmFloat variable)) {
				variable = floats [name] = new FsmFloat ();
			}
			return variable;
		}
	}

	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute (string category)
		{
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute (string text)
		{
		}
	}

	public class RequiredFieldAttribute : Attribute
	{
	}

	public class CheckForComponentAttribute : Attribute
	{
		public CheckForComponentAttribute (Type type)
		{
		}
	}
}
