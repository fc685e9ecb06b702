using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static and shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets its own saved preferences and the scene built as the example program builds it,
/// then sends the program's commands.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

	protected SceneTest(string scene)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Time.timeScale = 1f;
		Program.Load(scene);
	}

	public void Dispose() => File.Delete(prefs);

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	/// <summary>What the commands print.</summary>
	protected static string Output(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Run(lines);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static GameObject Obj(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);
	protected static T Get<T>(string name) => Obj(name).GetComponent<T>();
}
