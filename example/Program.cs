using System;

/// <summary>
/// Starts the game at scene 0 and reads one command a line until the input ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Game.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Game.Command(line);
		}
	}
}
