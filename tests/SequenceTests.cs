using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using Xunit;
using Level = DoubleInputActionRepository.Level;

public class SequenceTests
{
	/// <summary>
	/// A pair's inputs without their sides, which the pairs draw at random.
	/// </summary>
	static string Inputs (DoubleInputAction pair)
	{
		return string.Join (" ", new[] { pair.InputAction1.ToString (), pair.InputAction2.ToString () }.Order ());
	}

	static void AllFrom (IEnumerable<DoubleInputAction> steps, List<DoubleInputAction> pool)
	{
		Assert.All (steps, step => Assert.Contains (Inputs (step), pool.Select (Inputs)));
	}

	[Fact]
	public void GetStepsDealsTheCountFromTheLevelsPoolWithoutRepeats ()
	{
		var repo = new DoubleInputActionRepository ();
		repo.Initialize ();
		Assert.Empty (repo.GetSteps (0, Level.Summoning));
		for (int i = 0; i < 20; i++) {
			List<DoubleInputAction> steps = repo.GetExorcismSteps (12);
			Assert.Equal (12, steps.Distinct ().Count ());
			AllFrom (steps, repo.lvlExorcismActions);
			// The five exorcism pairs differ, so no two steps in a row ask for the same inputs on
			// the same sides (the text puts the left side first).
			for (int s = 1; s < steps.Count; s++) {
				Assert.NotEqual (steps [s - 1].ToString (), steps [s].ToString ());
			}
		}
		AllFrom (repo.GetRainSteps (30), repo.lvlRainActions);
		AllFrom (repo.GetSummoningSteps (30), repo.lvlSummoningActions);
	}

	[Fact]
	public void SequenceActionsStoreTheirLevelsStepsAndFinish ()
	{
		var repo = new DoubleInputActionRepository ();
		repo.Initialize ();
		var fsm = new Fsm (null);
		var variable = new FsmObject ();
		var set = new SetInputActionSequence { actionSequenceVar = variable, level = new FsmEnum { Value = Level.Exorcism }, steps = 7 };
		fsm.Enter (set);
		Assert.True (set.Finished);
		Assert.Equal (7, ((InputActionSequence)variable.Value).inputActions.Length);
		AllFrom (((InputActionSequence)variable.Value).inputActions, repo.lvlExorcismActions);

		var rain = new SetRainDanceSequence { actionSequenceVar = variable, steps = 3 };
		fsm.Enter (rain);
		Assert.True (rain.Finished);
		Assert.Equal (3, ((InputActionSequence)variable.Value).inputActions.Length);
		AllFrom (((InputActionSequence)variable.Value).inputActions, repo.lvlRainActions);
	}
}
