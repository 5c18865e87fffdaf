using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Gui.StreamSchedule;
using StreamGame.Gui.StreamStats;
using StreamGame.StreamerActions;
using Xunit;

namespace StreamGame.Tests
{
	public class StreamWeekTests
	{
		[Fact]
		public void ScheduledWeekRunsItsActionsThenScoresItAndAsksForTheNext()
		{
			using var game = new TestGame();
			game.Run(7);
			var reschedules = 0;
			var starts = 0;
			var completions = 0;
			var weekEnds = 0;
			var started = game.StartNewGame(watched =>
			{
				watched.StreamSchedule.StreamNeedsRescheduling += () => reschedules++;
				watched.StreamerActions.StreamerActionStarted += () => starts++;
				watched.StreamerActions.StreamerActionComplete += () => completions++;
				watched.StreamerActions.ScheduleComplete += () => weekEnds++;
			});
			var actions = started.StreamerActions;
			var schedule = started.StreamSchedule;
			Assert.Equal(1, reschedules);

			// What the schedule window offers: the actions the streamer can do for the genre.
			started.Genres.CurrentGenre = Genre.Horror;
			var offered = actions.AvailableActions.Where(a => a.StreamerAction.Category != null).ToList();
			var emotions = actions.GetAction("acting_emotions_out");
			Assert.Contains(emotions, offered);
			Assert.Contains(actions.GetAction("speedrun"), offered);
			Assert.DoesNotContain(actions.GetAction("comment_replays"), offered);

			// Preparation takes points (and cookies cash, which the window takes off at the start);
			// the actions fill the points left.
			started.Streamer.Cash = 25f;
			var preplay = Rules.Get.GetStreamPreparationOption("preplay");
			var cookies = Rules.Get.GetStreamPreparationOption("make_cookies");
			Assert.True(started.Streamer.GetSkill(Skill.Preparation).Total >= cookies.RequiredSkill);
			Assert.Equal(actions.ActionPoints.Total + preplay.ActionPointsChange + cookies.ActionPointsChange, 2 * emotions.Cost);
			game.ScheduleWeek(new[] { emotions.StreamerAction.Id, null, null, emotions.StreamerAction.Id }, "preplay", "make_cookies");
			Assert.Equal(15f, schedule.CashAtWeekStart);
			Assert.Equal((int) started.Channel.FollowersCount, schedule.FollowersAtWeekStart);
			Assert.True(started.Buffs.IsActive("preparation_preplay"));
			Assert.True(started.Buffs.IsActive("preparation_cookies"));
			Assert.Equal("acting_emotions_out", actions.CurrentActionId);

			game.SetSpeed(GameSpeed.VeryFast);
			game.RunDays(6);
			Assert.Equal(0, weekEnds);
			Assert.Equal(2, starts);
			Assert.Equal(2, completions);
			// Each done action pays its level's experience (the events answered pay theirs), and two
			// done make its second level.
			Assert.True(started.Streamer.TotalExperience >= 2 * emotions.StreamerAction.StreamerExperienceRewardPerLevel[0]);
			Assert.Equal(2, emotions.Level);
			Assert.Equal(0, emotions.Experience);
			Assert.Equal(2, actions.MaxActionLevel);

			game.RunDays(1);
			Assert.Equal(1, weekEnds);
			var results = actions.GetResults();
			Assert.Equal(new[] { true, false, false, true, false, false, false }, results.Select(r => r != null));
			Assert.Same(emotions, results[3].StreamerAction);

			// The stats window scores the week per psychotype, each with a text of its own type.
			var scores = schedule.CalculateScoresByPsychotype();
			Assert.Equal(5, scores.Length);
			for (var i = 0; i < scores.Length; i++)
			{
				Assert.InRange(scores[i].Value, 1, 11);
				Assert.True(scores[i].Text == null || scores[i].Text.Psychotype == (Psychotype) i);
			}
			Assert.Contains(scores, s => s.Text != null);
			Assert.Equal(scores.Max(s => s.Value), schedule.MaxScore);

			// Closing the stats window asks for the next week.
			((StreamStatsWindow) game.TopWindow).CloseButton.onClick.Invoke();
			Assert.Equal(2, reschedules);
			Assert.IsType<StreamScheduleWindow>(game.TopWindow);
			// The options were for that stream only.
			started.Buffs.Remove("preparation_preplay");
			game.ScheduleWeek(new string[7]);
			Assert.False(started.Buffs.IsActive("preparation_preplay"));
		}

		[Fact]
		public void ActionSteppingUpToItsLastLevelInTheRoomLetsTheDayRollOver()
		{
			using var game = new TestGame();
			game.Run(7);
			var started = game.StartNewGame();
			var actions = started.StreamerActions;
			started.Genres.CurrentGenre = Genre.Horror;
			var emotions = (StreamerActionInstance) actions.GetAction("acting_emotions_out");
			var levelMax = emotions.StreamerAction.LevelMax;
			emotions.Level = levelMax - 1;
			emotions.Experience = emotions.StreamerAction.ExperiencePerLevel[levelMax - 2] - 1;
			game.ScheduleWeek(new[] { emotions.StreamerAction.Id, emotions.StreamerAction.Id });

			// The room's indicator plays the level-up; the day's turn goes on to start the next day's action.
			game.SetSpeed(GameSpeed.VeryFast);
			game.RunDays(1);
			Assert.Equal(levelMax, emotions.Level);
			Assert.Equal(emotions.StreamerAction.Id, actions.CurrentActionId);
			Assert.Empty(game.Errors);
		}

		[Fact]
		public void ActionScheduledWhileAnotherStillRunsIsSkipped()
		{
			using var game = new TestGame();
			// The schedule window places no action on a day another one takes: the rule is the model's.
			var started = game.StartWithoutRoom();
			var actions = started.StreamerActions;
			var week = new IStreamerActionInstance[7];
			week[0] = actions.GetAction("acting_make_drama");
			week[1] = actions.GetAction("acting_emotions_out");
			week[2] = actions.GetAction("acting_look_stupid");
			var ids = new List<string>();
			actions.StreamerActionStarted += () => ids.Add(actions.CurrentActionId);

			started.StreamSchedule.StartStream(week);
			started.GameTimer.GameSpeed = GameSpeed.VeryFast;
			game.RunDays(3);

			Assert.Equal(new[] { "acting_make_drama", "acting_look_stupid" }, ids);
			var results = actions.GetResults();
			Assert.NotNull(results[0]);
			Assert.Null(results[1]);
			Assert.Equal(0, actions.GetAction("acting_emotions_out").Experience);
			// An id the rules lack has no level.
			Assert.Null(actions.GetAction("no_such_action"));
			Assert.Equal(0, actions.GetLevel("no_such_action"));
		}

		[Fact]
		public void ScoresAreClampedToOneToElevenAndTheWeekBonusLastsOneStream()
		{
			using var game = new TestGame();
			var started = game.StartWithoutRoom();
			var schedule = started.StreamSchedule;
			schedule.StartStream(new IStreamerActionInstance[7]);
			var plain = schedule.CalculateScoresByPsychotype().Select(s => s.Value).ToArray();

			schedule.AddCurrentWeekScore(Psychotype.Troll, 100f);
			schedule.AddCurrentWeekScore(Psychotype.Gamer, -100f);
			var bonus = schedule.CalculateScoresByPsychotype();
			Assert.Equal(11, bonus[(int) Psychotype.Troll].Value);
			Assert.Equal(1, bonus[(int) Psychotype.Gamer].Value);
			Assert.Equal(plain[(int) Psychotype.Noob], bonus[(int) Psychotype.Noob].Value);
			Assert.Equal(11, schedule.MaxScore);

			// The next stream starts without the week's bonus; the lasting one stays.
			schedule.StartStream(new IStreamerActionInstance[7]);
			schedule.GetScoreBonus(Psychotype.Noob).Base = 100f;
			var next = schedule.CalculateScoresByPsychotype();
			Assert.Equal(plain[(int) Psychotype.Troll], next[(int) Psychotype.Troll].Value);
			Assert.Equal(11, next[(int) Psychotype.Noob].Value);
			Assert.Equal(11, schedule.MaxScore);
		}
	}
}
