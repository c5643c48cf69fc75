/*
 * Builds three fixed pools of paired left/right input actions, one pool per level, and deals out
 * shuffled step lists drawn from them. Initialize creates every pool with new action objects.
 * GetSteps picks a pool through GetSource and then loops: it rebuilds the pools, shuffles the
 * chosen one, and appends either the whole shuffle or just the front part that is still needed.
 * The loop stops once the requested count is reached. The three per-level getters only forward to
 * GetSteps with a fixed Level.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

public class DoubleInputActionRepository
{
	/// <summary>
	/// Pool for Level.Rain; it is replaced on every Initialize call, so any outside reference keeps
	/// pointing at the older list.
	/// </summary>
	public List<DoubleInputAction> lvlRainActions;

	/// <summary>
	/// Pool for Level.Summoning; it is rebuilt by Initialize in the same way as the Rain pool.
	/// </summary>
	public List<DoubleInputAction> lvlSummoningActions;

	/// <summary>
	/// Pool for Level.Exorcism; it is rebuilt by Initialize in the same way as the other pools.
	/// </summary>
	public List<DoubleInputAction> lvlExorcismActions;

	/// <summary>
	/// Builds new lists and new action objects on every call. GetSteps calls it on each pass, so
	/// each appended shuffle holds its own instances and does not reuse the ones already in the
	/// results.
	/// </summary>
	public void Initialize ()
	{
		// The Rain pool has 13 pairs. Eleven of them press the same button on both sides, and two
		// press a face button together with the bumper on each side. The Bumper/Bumper pair
		// appears in two entries.
		lvlRainActions = new List<DoubleInputAction> {
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.ButtonUp),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.ButtonUp)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.ButtonDown),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.ButtonDown)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.ButtonLeft),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.ButtonLeft)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.ButtonRight),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.ButtonRight)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickUp),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickUp)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickDown),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickDown)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickLeft),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickLeft)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickRight),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickRight)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.Bumper),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.Bumper)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.Bumper),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.Bumper)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickPress),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickPress)),
			new DoubleInputAction (new InputActionPressCombo (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.ButtonDown, ControllerManager.ButtonName.Bumper),
				new InputActionPressCombo (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.ButtonDown, ControllerManager.ButtonName.Bumper)),
			new DoubleInputAction (new InputActionPressCombo (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.ButtonUp, ControllerManager.ButtonName.Bumper),
				new InputActionPressCombo (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.ButtonUp, ControllerManager.ButtonName.Bumper)),
		};
		// The Summoning pool has 14 pairs that mix presses, combos and mashes. The two sides often
		// ask for different buttons or different kinds of action.
		lvlSummoningActions = new List<DoubleInputAction> {
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickPress),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.Bumper)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.Bumper),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.Bumper)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickPress),
				new InputActionPress (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickDown)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.Bumper),
				new InputActionPressCombo (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.Bumper, ControllerManager.ButtonName.StickUp)),
			new DoubleInputAction (new InputActionPressCombo (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickLeft, ControllerManager.ButtonName.ButtonRight),
				new InputActionPressCombo (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickRight, ControllerManager.ButtonName.ButtonLeft)),
			new DoubleInputAction (new InputActionPressCombo (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickUp, ControllerManager.ButtonName.ButtonDown),
				new InputActionPressCombo (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickDown, ControllerManager.ButtonName.ButtonUp)),
			new DoubleInputAction (new InputActionPressCombo (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.Bumper, ControllerManager.ButtonName.ButtonUp),
				new InputActionPressCombo (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.Bumper, ControllerManager.ButtonName.ButtonDown)),
			new DoubleInputAction (new InputActionPressCombo (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.Bumper, ControllerManager.ButtonName.ButtonLeft),
				new InputActionPressCombo (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.Bumper, ControllerManager.ButtonName.ButtonRight)),
			new DoubleInputAction (new InputActionPressCombo (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.Bumper, ControllerManager.ButtonName.StickUp),
				new InputActionPressCombo (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.Bumper, ControllerManager.ButtonName.StickDown)),
			new DoubleInputAction (new InputActionPressCombo (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.Bumper, ControllerManager.ButtonName.StickLeft),
				new InputActionPressCombo (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.Bumper, ControllerManager.ButtonName.StickRight)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickPress),
				new InputActionMash (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.ButtonDown)),
			new DoubleInputAction (new InputActionPress (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickPress),
				new InputActionMash (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.ButtonUp)),
			new DoubleInputAction (new InputActionMash (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.ButtonDown),
				new InputActionMash (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.ButtonDown)),
			new DoubleInputAction (new InputActionMash (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickPress),
				new InputActionMash (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickPress)),
		};
		// The Exorcism pool has 5 pairs. Most are mashes or mash combos, and the last is a press
		// combo with a stick press on each side.
		lvlExorcismActions = new List<DoubleInputAction> {
			new DoubleInputAction (new InputActionMashCombo (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.ButtonDown, ControllerManager.ButtonName.Bumper),
				new InputActionMashCombo (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.ButtonUp, ControllerManager.ButtonName.Bumper)),
			new DoubleInputAction (new InputActionMashCombo (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.ButtonLeft, ControllerManager.ButtonName.Bumper),
				new InputActionMashCombo (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.ButtonRight, ControllerManager.ButtonName.Bumper)),
			new DoubleInputAction (new InputActionMash (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickRight),
				new InputActionMash (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickLeft)),
			new DoubleInputAction (new InputActionMash (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickUp),
				new InputActionMash (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickDown)),
			new DoubleInputAction (new InputActionPressCombo (ControllerManager.ControllerSide.Left, ControllerManager.ButtonName.StickPress, ControllerManager.ButtonName.ButtonDown),
				new InputActionPressCombo (ControllerManager.ControllerSide.Right, ControllerManager.ButtonName.StickPress, ControllerManager.ButtonName.ButtonUp)),
		};
	}

	/// <summary>
	/// This getter and the two below only choose the Level; all the work happens in GetSteps.
	/// </summary>
	public List<DoubleInputAction> GetRainSteps (int count)
	{
		return GetSteps (count, Level.Rain);
	}

	public List<DoubleInputAction> GetSummoningSteps (int count)
	{
		return GetSteps (count, Level.Summoning);
	}

	public List<DoubleInputAction> GetExorcismSteps (int count)
	{
		return GetSteps (count, Level.Exorcism);
	}

	/// <summary>
	/// Maps a Level to its current pool list. It reads the fields at call time, so it returns
	/// whatever the latest Initialize created.
	/// </summary>
	private List<DoubleInputAction> GetSource (Level level)
	{
		switch (level) {
		case Level.Rain:
			return lvlRainActions;
		case Level.Summoning:
			return lvlSummoningActions;
		case Level.Exorcism:
			return lvlExorcismActions;
		// Any value outside the three named levels falls back to the Rain pool.
		default:
			return lvlRainActions;
		}
	}

	/// <summary>
	/// Returns exactly count steps, built from consecutive shuffles of one pool. With count 0 or
	/// less the loop never runs and an empty list is returned. It reads the pool size before its
	/// first Initialize call, so Initialize must have run once beforehand.
	/// </summary>
	public List<DoubleInputAction> GetSteps (int count, Level level)
	{
		var sourceList = GetSource (level);
		var results = new List<DoubleInputAction> ();

		// Each Initialize call rebuilds the pools with the same sizes, so this one size stays
		// valid for every pass.
		int boundaryCount = sourceList.Count;
		// Caps how many shuffles in a row may be rejected before the method gives up.
		int loopcount = 10;
		while (count > results.Count) {
			Initialize ();
			sourceList = GetSource (level);
			// Ordering by a fresh Guid for each element gives a random permutation of the pool.
			sourceList = sourceList.OrderBy (a => Guid.NewGuid ()).ToList ();

			// Rejects a shuffle whose first pair equals the last pair already taken, so the same
			// step does not appear twice in a row across the join between two shuffles.
			if (results.Count > 0 && sourceList [0].IsEqualTo (results.Last ())) {
				// The counter starts at 10 and drops by one per rejection, so the exception comes
				// on the 11th rejection in a row.
				if (loopcount == 0) {
					throw new System.Exception ("Loop detected");
				}
				loopcount--;
			} else {
				// An accepted shuffle resets the rejection budget, so the limit applies only to
				// consecutive failures.
				loopcount = 10;
				// Example for Rain (13 pairs) with count 20: the first pass has 13 > 20 false and
				// takes all 13. The second pass has 13 > 7 true and takes the first 7, giving
				// exactly 20.
				if (boundaryCount > (count - results.Count)) {
					results.AddRange (sourceList.GetRange (0, (count - results.Count)));
				} else {
					results.AddRange (sourceList);
				}
			}
		}
		return results;
	}

	/// <summary>
	/// Selects which pool GetSteps draws from.
	/// </summary>
	public enum Level
	{
		Rain,
		Summoning,
		Exorcism
	}
}
