using System;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the host with a fresh data folder, and runs the host's commands as a player types them.
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath;
	protected string output;

	protected GameTest()
	{
		dataPath = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dataPath);
		output = Host.Session.Start(dataPath);
	}

	// Runs each command (one a line, as typed) and returns what they printed.
	protected string Run(params string[] commands)
	{
		StringBuilder printed = new StringBuilder();
		foreach (string command in commands)
		{
			printed.Append(Host.Session.Run(command));
		}
		output = printed.ToString();
		return output;
	}

	protected string Screen()
	{
		return Host.Session.Run("screen");
	}

	public void Dispose()
	{
		UnityEngine.EngineHost.Reset();
		Directory.Delete(dataPath, true);
	}
}
