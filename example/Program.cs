using System;

/// <summary>
/// Plays one ritual level: dotnet run --project example -- Rain (or Summoning, Exorcism), one
/// frame of gamepad input a line on standard input.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		var scene = new Scene (Enum.Parse<DoubleInputActionRepository.Level> (args [0]));
		string line;
		while (!scene.over && (line = Console.ReadLine ()) != null) {
			scene.Step (line);
		}
	}
}
