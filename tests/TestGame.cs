using System;
using System.Collections.Generic;
using System.IO;
using StreamGame.Example;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace StreamGame.Tests
{
	/// <summary>
	/// Starts the game as the start program does (its own BuildScene), in a fresh data folder,
	/// and records the warnings and errors of the engine log.
	/// </summary>
	public sealed class TestGame : IDisposable
	{
		public readonly GameController Controller;
		public readonly List<string> Warnings = new List<string>();
		public readonly List<string> Errors = new List<string>();
		public readonly string DataPath;

		public TestGame(string dataPath = null)
		{
			DataPath = dataPath ?? Directory.CreateTempSubdirectory("streamgame").FullName;
			Environment.SetEnvironmentVariable("STREAMGAME_DATA_PATH", DataPath);
			EngineLoop.Reset();
			UnityEngine.Random.InitState(1);
			Debug.MessageLogged += OnLogged;
			Controller = Program.BuildScene();
		}

		public Game Game => Controller.CurrentGame;

		public void Run(float seconds)
		{
			for (var frame = 0; frame < seconds * 60; frame++)
			{
				EngineLoop.RunFrame(Program.FrameLength);
			}
		}

		/// <summary>
		/// A new game as GameController.NewGame makes it (its creation screen needs scene content
		/// that is not written), then started as the screen's last step starts it.
		/// </summary>
		public Game StartNewGame()
		{
			Controller.CurrentGame = new Game();
			Controller.StartNewGame();
			Run(1);
			return Game;
		}

		/// <summary>
		/// Runs quarter-second frames until the game's date has moved on by the given number of
		/// days, or the game is over.
		/// </summary>
		public void RunDays(int days)
		{
			var target = Game.GameTimer.DaysFromStart + days;
			while (Game != null && !Game.IsOver && Game.GameTimer.DaysFromStart < target)
			{
				EngineLoop.RunFrame(0.25f);
			}
		}

		public void Dispose()
		{
			Debug.MessageLogged -= OnLogged;
		}

		private void OnLogged(string level, string message)
		{
			if (level == "Warning")
			{
				Warnings.Add(message);
			}
			else if (level == "Error")
			{
				Errors.Add(message);
			}
		}
	}
}
