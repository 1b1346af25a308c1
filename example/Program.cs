// The start: does Unity's part for the game's scripts, reading typed commands from standard input.
using System;

public static class Program
{
	public static void Main()
	{
		Host.Launch();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string answer = Host.Do(line);
			if (answer.Length > 0) {
				Console.Write(answer);
			}
		}
	}
}
