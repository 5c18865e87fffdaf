using GameEventScripts;
using StreamGame.GameEvents;
using StreamGame.GameRules;
using Xunit;

namespace StreamGame.Tests
{
	public class ScriptTests
	{
		[Fact]
		public void CowsPuzzleScoresGuessesIgnoresStrayInputAndLosesAtItsStepLimit()
		{
			var cows = new CowsMinigame(3, 10, new[] { "a", "b", "c", "d", "e", "f", "g" });

			// A symbol past the list is ignored; the first full guess never wins.
			cows.AddInput(7);
			Assert.Equal(0, cows.InputIndex);
			foreach (var symbol in new[] { 0, 1, 2 })
			{
				cows.AddInput(symbol);
			}
			Assert.Equal(CowsMinigameState.Summary, cows.State);
			cows.AddInput(3);
			Assert.Equal(3, cows.InputIndex);

			// The goal turned by one place: no symbol in its slot, all three in the goal.
			var turned = new[] { cows.Goal[1], cows.Goal[2], cows.Goal[0] };
			for (var guess = 2; guess <= 10; guess++)
			{
				cows.ResetInput();
				Assert.Equal(CowsMinigameState.Input, cows.State);
				foreach (var symbol in turned)
				{
					cows.AddInput(symbol);
				}
				if (guess < 10)
				{
					Assert.Equal(CowsMinigameState.Summary, cows.State);
					Assert.Equal(0, cows.Bulls);
					Assert.Equal(3, cows.Cows);
				}
			}

			Assert.Equal(CowsMinigameState.Lost, cows.State);
			cows.ResetInput();
			Assert.Equal(CowsMinigameState.Lost, cows.State);
		}

		[Fact]
		public void ScriptChecksWarnOnUnaffordableChoicesAndCowsStartsBeforeItsPuzzleExists()
		{
			using var game = new TestGame();
			game.Run(7);
			var g = game.StartNewGame();
			var f2p = Rules.Get.GetGameEvent("f2p_day1").Script;

			// A warning, unlike Disable, leaves the choice open; intelligence 15 or less warns too.
			g.Streamer.Cash = 4;
			Assert.Equal(CheckChoiceResult.Warning, f2p.CheckChoice("gameplay", 1));
			g.Streamer.Cash = 5;
			Assert.Equal(CheckChoiceResult.Ok, f2p.CheckChoice("gameplay", 1));
			Assert.Equal(CheckChoiceResult.Ok, f2p.CheckChoice("gameplay", 0));
			var intelligence = g.Streamer.GetStat(Base.Stat.Intelligence).Total;
			Assert.Equal(intelligence > 15 ? CheckChoiceResult.Ok : CheckChoiceResult.Warning, f2p.CheckChoice("gameplay", 2));

			// The manager asks for the start step's text and choices before the first choice puts
			// the puzzle in Globals.
			var cows = Rules.Get.GetGameEvent("cows").Script;
			Assert.False(g.Globals.IsSet("event_cows_minigame"));
			Assert.Null(cows.GetFormatParams("start"));
			Assert.Equal(CheckChoiceResult.Ok, cows.CheckChoice("start", 0));
		}
	}
}
