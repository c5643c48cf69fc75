using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the gamepads, the keyboard and the clock for one frame of FrameTime seconds.
/// </summary>
public static class Host
{
	public const float FrameTime = 0.05f;

	/// <summary>
	/// A frame holds the names of buttons held (A_1), axes with a value (L_YAxis_1=-0.8) and
	/// KeyCode names pressed in it (E, J); nothing else is held.
	/// </summary>
	public static void SetFrame (string line)
	{
		Input.axes.Clear ();
		Input.buttons.Clear ();
		Input.keysDown.Clear ();
		foreach (string name in line.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
			string[] axis = name.Split ('=');
			if (axis.Length == 2) {
				Input.axes [axis [0]] = float.Parse (axis [1], CultureInfo.InvariantCulture);
			} else if (Enum.IsDefined (typeof (KeyCode), name)) {
				Input.keysDown.Add (Enum.Parse<KeyCode> (name));
			} else {
				Input.buttons.Add (name);
			}
		}
		Time.Advance (FrameTime);
	}
}
