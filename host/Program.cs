using System;

namespace Host
{
	// The console host: `dotnet run --project host [-- --data <folder>]`, then one command a line on standard input.
	public static class Program
	{
		public static int Main(string[] args)
		{
			string dataPath = args.Length >= 2 && args[0] == "--data" ? args[1] : null;
			Console.Write(Session.Start(dataPath));
			string line;
			while (!Session.quit && (line = Console.ReadLine()) != null)
			{
				Console.Write(Session.Run(line));
			}
			// the end of the input ends the game too
			if (!Session.quit) Console.Write(Session.Run("quit"));
			return 0;
		}
	}
}
