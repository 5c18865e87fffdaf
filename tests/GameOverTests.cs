using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.GameEvents;
using StreamGame.GameRules;
using StreamGame.Gui;
using StreamGame.Gui.GameEvents;
using StreamGame.Gui.MainMenu;
using UnityEngine;
using Xunit;

namespace StreamGame.Tests
{
	public class GameOverTests
	{
		[Fact]
		public void TimeOutEndsTheGameOnceOnFirstOfJanuary2015AndTheControllerOpensGameOverScreen()
		{
			using var game = new TestGame();
			game.Run(7);
			game.StartNewGame();
			var g = LoadOnDate(game, "30.12.2014");
			var opened = new List<GuiWindow>();
			game.Controller.Windows.Opened += opened.Add;

			AnswerEventsUntilOver(game, 1);
			Assert.Equal("31.12.2014", g.GameTimer.Date.ToSaveString());
			Assert.False(g.IsOver);
			var failure = AnswerEventsUntilOver(game, 5);

			Assert.Equal("time", g.GameOverId);
			Assert.Equal("01.01.2015", g.GameTimer.Date.ToSaveString());
			// Game.Over reached the controller: it closed the windows and opened GameOverScreen.
			Assert.Null(failure);
			Assert.Contains(opened, window => window is GameEventWindow);
			var screen = Assert.IsType<GameOverScreen>(game.TopWindow);
			Assert.Equal("game_over_reason_time", screen.ReasonText.TextId);
			Assert.All(opened.Where(window => window != screen), window => Assert.True(window == null));
			Assert.Single(Children(game.Controller.Windows.transform), name => name == "GameOverScreenCanvas");

			// A second game over is ignored: no other reason, no second screen.
			g.GameOver("bankrupt", GameOverReasonType.Negative);
			Assert.Equal("time", g.GameOverId);
			Assert.Single(Children(game.Controller.Windows.transform), name => name == "GameOverScreenCanvas");

			game.Controller.FinishGame();
			var date = g.GameTimer.Date.ToSaveString();
			game.Run(3);
			Assert.Null(game.Game);
			Assert.Equal(date, g.GameTimer.Date.ToSaveString());
		}

		[Fact]
		public void NegativeCashForFourteenDaysStartsMoneyOutAndAFailedRepaymentIsBankruptcy()
		{
			using var game = new TestGame();
			game.Run(7);
			var g = game.StartNewGame();
			var moneyOut = Rules.Get.GetGameEvent("money_out").Script;
			game.SetSpeed(GameSpeed.VeryFast);
			AnswerEventsUntilOver(game, 2);
			Assert.True(g.Buffs.IsActive("money_check"));

			g.Streamer.Cash = -10;
			game.RunDays(13);
			Assert.False(moneyOut.CheckConditions());
			// The fourteenth day makes money_out eligible; the event it may start is left open.
			game.RunDays(1);
			Assert.Equal(14, g.Globals.Get<int>("money_check"));
			Assert.True(moneyOut.CheckConditions());

			// The credit: 1500 now, 1800 back when the event comes again.
			Assert.Equal("step_1", StartingStep(moneyOut));
			moneyOut.OnChoiceMade("step_1", 0);
			Assert.Equal(1490, g.Streamer.Cash);
			g.Streamer.Cash = 2000;
			Assert.Equal("step_1_credit_success", StartingStep(moneyOut));
			moneyOut.OnChoiceMade("step_1_credit_success", 0);
			Assert.Equal(200, g.Streamer.Cash);
			Assert.False(g.IsOver);

			// Streaming for donations: bankrupt if the cash is still below zero when it comes again.
			Assert.Equal("step_1", StartingStep(moneyOut));
			moneyOut.OnChoiceMade("step_1", 2);
			Assert.True(g.Buffs.IsActive("donate_me_pls"));
			g.Streamer.Cash = -1;
			Assert.Equal("step_1_stream_fail", StartingStep(moneyOut));
			moneyOut.OnChoiceMade("step_1_stream_fail", 0);

			Assert.Equal("bankrupt", g.GameOverId);
			Assert.IsType<GameOverScreen>(game.TopWindow);
		}

		/// <summary>Loads the running game moved to another date.</summary>
		private static Game LoadOnDate(TestGame game, string date)
		{
			var today = "\"Date\":\"" + game.Game.GameTimer.Date.ToSaveString() + "\"";
			var g = game.LoadEdited(json => json.Replace(today, "\"Date\":\"" + date + "\""));
			Assert.Equal(date, g.GameTimer.Date.ToSaveString());
			return g;
		}

		/// <summary>
		/// Runs the given number of days answering the windows through their controls; returns
		/// what the answer that ended the game threw.
		/// </summary>
		private static Exception AnswerEventsUntilOver(TestGame game, int days)
		{
			var g = game.Game;
			Exception failure = null;
			var target = g.GameTimer.DaysFromStart + days;
			while (!g.IsOver && g.GameTimer.DaysFromStart < target)
			{
				failure = Record.Exception(game.Answer) ?? failure;
				EngineLoop.RunFrame(0.25f);
			}
			return failure;
		}

		private static string StartingStep(GameEventScript script)
		{
			script.NextStep = null;
			script.OnEventStarting();
			return script.NextStep;
		}

		private static IEnumerable<string> Children(Transform transform)
		{
			return Enumerable.Range(0, transform.childCount).Select(i => transform.GetChild(i).name);
		}
	}
}
