using System;
using System.Linq;
using HutongGames.PlayMaker;

/// <summary>
/// Frames of gamepad input through the example's host, with the code under test run after each.
/// </summary>
static class Play
{
	public static void Frames (int count, string line, Action update)
	{
		for (int i = 0; i < count; i++) {
			Host.SetFrame (line);
			update ();
		}
	}

	/// <summary>
	/// Presses and releases what the line holds, a frame each, the given number of times.
	/// </summary>
	public static void Mash (int releases, string line, Action update)
	{
		for (int i = 0; i < releases; i++) {
			Frames (1, line, update);
			Frames (1, "", update);
		}
	}

	/// <summary>
	/// The names of the events that the FSM sent since the last call.
	/// </summary>
	public static string Sent (Fsm fsm)
	{
		string sent = string.Join (", ", fsm.sentEvents.Select (fsmEvent => fsmEvent.Name));
		fsm.sentEvents.Clear ();
		return sent;
	}
}
