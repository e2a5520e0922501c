using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the start does: the host's levels, typed commands and frames, with standard
/// output read back and PlayerPrefs in a file of the test's own.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		Console.SetOut(output);
		Levels.Register();
		Time.timeScale = 1;
		UnityEngine.Random.InitState(0);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(PlayerPrefs.path);
	}

	/// <summary>What was printed since the last call.</summary>
	protected string Printed()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}

	protected static void Run(params string[] lines)
	{
		foreach (var line in lines)
			Program.Run(line);
	}

	protected static void WaitFor(Func<bool> done, float seconds = 15)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++)
			EngineLoop.Frame();
		Assert.True(done());
	}

	protected static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
