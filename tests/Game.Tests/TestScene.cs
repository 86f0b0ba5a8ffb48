/*
 * Gives each test a fresh temporary save folder, named by an environment variable, and resets the
 * player loop with its output captured in Log; Dispose resets again, clears the variable and
 * deletes the folder. Saved starts a game, quits it, writes keys and starts a second game.
 * Parallel runs are off because this state is static.
 */
using System;
using System.IO;
using System.Linq;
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
			// A fixed seed makes the random picks in each test repeat from run to run.
			UnityEngine.Random.seed = 1;
		}

		protected static GameMain Main { get { return GameHost.Controller.GetComponent<GameMain>(); } }
		protected static DataSys data { get { return GameMain.data; } }
		protected static int Count(string name) { return PlayerLoop.SceneObjects.Count(g => g.name == name && g.activeInHierarchy); }

		/// <summary>A game played once and saved with these keys, started again and past its first 2.5 s (input locked).</summary>
		protected static GameHost Saved(params (string key, int value)[] keys)
		{
			// The keys are written only after this first game quits, so the second game starts
			// from them.
			new GameHost().Quit();
			foreach (var (k, v) in keys) PlayerPrefs.SetInt(k, v);
			PlayerPrefs.Save();
			var host = new GameHost();
			host.Wait(2.5f);
			return host;
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			Environment.SetEnvironmentVariable(Application.DataPathVariable, null);
			// An IOException, such as when the folder is already gone, is ignored so teardown does
			// not fail the test.
			try { Directory.Delete(SaveDir, true); } catch (IOException) { }
		}
	}
}
