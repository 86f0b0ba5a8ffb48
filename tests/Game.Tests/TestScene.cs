using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Each test: its own save folder (persistentDataPath) and a fresh, empty scene.</summary>
	public abstract class TestScene : IDisposable
	{
		protected readonly string SaveDir;
		protected readonly System.Text.StringBuilder Log = new System.Text.StringBuilder();

		protected TestScene()
		{
			SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(SaveDir);
			Environment.SetEnvironmentVariable(Application.DataPathVariable, SaveDir);
			PlayerLoop.Reset();
			PlayerLoop.Output = line => Log.AppendLine(line);
			UnityEngine.Random.seed = 1;
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			Environment.SetEnvironmentVariable(Application.DataPathVariable, null);
			try { Directory.Delete(SaveDir, true); } catch (IOException) { }
		}
	}
}
