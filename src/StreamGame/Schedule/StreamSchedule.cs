/*
 * Keeps the weekly stream cycle: chosen preparation options, follower and cash snapshots taken at
 * week start, permanent and current-week score bonuses per psychotype, the highest score reached,
 * and a countdown to the first scheduling. StartStream snapshots the week, clears the week
 * bonuses, runs the preparation scripts and passes the schedule to the action manager.
 * CalculateScoresByPsychotype then merges settings, action results, genre, stats, skills and
 * bonuses into one clamped integer score and one text per psychotype. OnStreamStatsClosed clears
 * the options and raises StreamNeedsRescheduling. State captures all of this and the constructor
 * restores it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Modifiers;
using StreamGame.StreamerActions;
using StreamGame.Util;
using UnityEngine;

namespace StreamGame.Schedule
{
	/// <summary>
	/// Per-psychotype arrays are sized by EnumHelper&lt;Psychotype&gt;.Count and indexed with
	/// (int)psychotype, so Psychotype values must run from 0 to Count-1.
	/// </summary>
	public class StreamSchedule : IScriptStreamSchedule
	{
		private readonly Channel _channel;
		private readonly StreamerActionManager _streamerActionManager;
		private readonly Streamer _streamer;
		private readonly StreamSettings _streamSettings;
		private readonly StreamerGenres _genres;

		private readonly List<StreamPreparationOption> _streamPreparationOptions;

		/// <summary>
		/// NextDay counts this down, and reaching zero raises StreamNeedsRescheduling once.
		/// </summary>
		private int _dayTillFirstSchedule;

		/// <summary>
		/// Permanent per-psychotype bonuses with an unbounded range; step 6 of every score
		/// calculation adds their Total.
		/// </summary>
		private readonly ModifiableValue<float>[] _scoreBonus;
		/// <summary>
		/// Bonuses for the current week only: StartStream zeroes them and AddCurrentWeekScore
		/// increases them.
		/// </summary>
		private readonly float[] _currentWeekScoreBonus;

		/// <summary>
		/// Starts with an empty handler, so it can be invoked without a null check even when
		/// nothing has subscribed.
		/// </summary>
		public event Action StreamNeedsRescheduling = () => { };

		public StreamSchedule(
			Channel channel, StreamerActionManager streamerActionManager, Streamer streamer, 
			StreamSettings streamSettings, StreamerGenres genres, State state = null)
		{
			_channel = channel;
			_streamerActionManager = streamerActionManager;
			_streamer = streamer;
			_streamSettings = streamSettings;
			_genres = genres;

			if (state != null)
			{
				// Options are saved as ids and looked up again in the rules here, so each saved id
				// must still exist there.
				_streamPreparationOptions = state.StreamPreparationOptions.Select(id => Rules.Get.GetStreamPreparationOption(id)).ToList();
				FollowersAtWeekStart = state.FollowersAtWeekStart;
				CashAtWeekStart = state.CashAtWeekStart;
				_dayTillFirstSchedule = state.DayTillFirstSchedule;
				// State keeps only each bonus's Base, so these are rebuilt as bare values without
				// any modifiers they had when saved.
				_scoreBonus = state.ScoreBonus.Select(b => new ModifiableValue<float>(float.MinValue, float.MaxValue) {Base = b}).ToArray();
				_currentWeekScoreBonus = state.CurrentWeekScoreBonus.ToArray();
				MaxScore = state.MaxScore;
			}
			else
			{
				_streamPreparationOptions = new List<StreamPreparationOption>();
				_dayTillFirstSchedule = Rules.Get.StartingStreamScheduleDay;
				_scoreBonus = new ModifiableValue<float>[EnumHelper<Psychotype>.Count];
				for (var i = 0; i < _scoreBonus.Length; i++)
					_scoreBonus[i] = new ModifiableValue<float>(float.MinValue, float.MaxValue);
				_currentWeekScoreBonus = new float[EnumHelper<Psychotype>.Count];
				// Starts at 1, the lowest value step 7 of the calculation can give.
				MaxScore = 1;
			}
		}

		public void AddStreamPreparationOption(StreamPreparationOption option)
		{
			_streamPreparationOptions.Add(option);
		}

		public void RemoveStreamPreparationOption(StreamPreparationOption option)
		{
			_streamPreparationOptions.Remove(option);
		}

		public int FollowersAtWeekStart { get; private set; }
		public float CashAtWeekStart { get; private set; }
		/// <summary>
		/// Highest rounded score produced so far; CalculateScoresByPsychotype only ever raises it.
		/// </summary>
		public int MaxScore { get; private set; }

		public void AddCurrentWeekScore(Psychotype psychotype, float bonus)
		{
			_currentWeekScoreBonus[(int) psychotype] += bonus;
		}

		/// <summary>
		/// A psychotype missing from the dictionary adds 0, and keys are read only for values
		/// listed by EnumHelper&lt;Psychotype&gt;.All.
		/// </summary>
		public void AddCurrentWeekScore(IDictionary<Psychotype, float> scores)
		{
			foreach (var psychotype in EnumHelper<Psychotype>.All)
			{
				var bonus = scores.GetValueOrDefault(psychotype, 0f);
				_currentWeekScoreBonus[(int) psychotype] += bonus;
			}
		}

		IScriptValue<float> IScriptStreamSchedule.GetScoreBonus(Psychotype psychotype)
		{
			return GetScoreBonus(psychotype);
		}

		/// <summary>
		/// Step 6 of CalculateScoresByPsychotype reads the Total of the value returned here.
		/// </summary>
		public ModifiableValue<float> GetScoreBonus(Psychotype psychotype)
		{
			return _scoreBonus[(int) psychotype];
		}

		/// <summary>
		/// Computes the scores in eight ordered steps and records each one in a single log message.
		/// Step 3 scales only what steps 1 and 2 added; later additions are not multiplied.
		/// </summary>
		public Score[] CalculateScoresByPsychotype()
		{
			var sb = new StringBuilder();
			var scores = new float[EnumHelper<Psychotype>.Count];

			sb.AppendLine("Calculating scores.");
			sb.AppendLine("-----------------------------------------------------------");

			sb.AppendLine("1. Calculating basic scores (reaction/adds/viewer comm./attention/genre)");
			sb.AppendLine("-----------------------------------------------------------");
			foreach (var psychotype in EnumHelper<Psychotype>.All)
			{
				sb.AppendFormat("Calculating basic scores for psychotype {0}" + Environment.NewLine, psychotype);

				scores[(int) psychotype] += Rules.Get.GetReactionInfluenceOnPsychotypeScore(_streamSettings.ReactionSettings, psychotype);
				sb.AppendFormat("Added reaction influence ({0}) score: {1}" + Environment.NewLine, _streamSettings.ReactionSettings, scores[(int) psychotype]);

				scores[(int) psychotype] += Rules.Get.GetAddsInfluenceOnPsychotypeScore(_streamSettings.AddsSettings, psychotype);
				sb.AppendFormat("Added adds influence ({0}) score: {1}" + Environment.NewLine, _streamSettings.AddsSettings, scores[(int) psychotype]);

				scores[(int) psychotype] += Rules.Get.GetViewerCommunicationInfluenceOnPsychotypeScore(_streamSettings.ViewersCommunicationSettings, psychotype);
				sb.AppendFormat("Added viewer comm. influence ({0}) score: {1}" + Environment.NewLine, _streamSettings.ViewersCommunicationSettings, scores[(int) psychotype]);

				foreach (var atType in EnumHelper<AttentionSettingsType>.All)
				{
					// The attention setting is read as a percentage; for example, influence 4 with
					// a setting value of 50 adds 4 * 50 / 100 = 2.
					scores[(int) psychotype] += Rules.Get.GetAttentionInfluenceOnPsychotypeScore(atType, psychotype) * _streamSettings.GetAttentionSettingValue(atType) / 100f;
					sb.AppendFormat("{0} setting value: {1}, score: {2}" + Environment.NewLine, atType, _streamSettings.GetAttentionSettingValue(atType), scores[(int) psychotype]);
				}

				sb.AppendLine();
			}

			// actions per psychotype
			sb.AppendLine("-----------------------------------------------------------");
			sb.AppendLine("2. Calculating scores from actions.");
			sb.AppendLine("-----------------------------------------------------------");
			var actions = _streamerActionManager.GetResults();
			// Reads result slots 0 through 6; a null slot means no action there and is skipped.
			for (int index = 0; index < 7; index++)
			{
				var actionResult = actions[index];

				// быстрая реализация вместо GroupBy
				if (actionResult == null)
					continue;
				var repeatedCount = 0;
				// Counts earlier slots holding the same action, so the first occurrence gets 0 and
				// the third gets 2.
				for (var j = 0; j < index; j++)
				{
					var a = actions[j];
					if (a != null && a.StreamerAction == actionResult.StreamerAction)
						repeatedCount++;
				}

				sb.AppendFormat("Action id: [{0}], result: [{1}], done [{2}] times so far" + Environment.NewLine, actionResult.StreamerAction.StreamerAction.Id, actionResult.Result, repeatedCount);

				var repeatedMultipliers = Rules.Get.RepeatedActionMultiplier;
				// With multipliers [1, 0.5], the third occurrence (count 2) is past the end of the
				// list and reuses the last entry, 0.5.
				var repeatedMultiplier = repeatedCount < repeatedMultipliers.Count ? repeatedMultipliers[repeatedCount] : repeatedMultipliers[repeatedMultipliers.Count - 1];
				foreach (var psychotype in EnumHelper<Psychotype>.All)
					scores[(int) psychotype] += actionResult.StreamerAction.StreamerAction.GetScoreByPsychotype(actionResult.Result, psychotype) * repeatedMultiplier;

				sb.AppendLine("Scores after applying action: ");
				foreach (var psychotype in EnumHelper<Psychotype>.All)
					sb.AppendFormat("{0}: {1}" + Environment.NewLine, psychotype, scores[(int) psychotype]);
				sb.AppendLine();
			}

			// final multiplier
			sb.AppendLine("-----------------------------------------------------------");
			sb.AppendLine("3. Final multiplier.");
			sb.AppendLine("-----------------------------------------------------------");
			foreach (var psychotype in EnumHelper<Psychotype>.All)
			{
				scores[(int) psychotype] *= Rules.Get.FinalScoreMultiplier;
				sb.AppendFormat("{0}: {1}" + Environment.NewLine, psychotype, scores[(int) psychotype]);
			}

			// genre multiplier
			sb.AppendLine("-----------------------------------------------------------");
			sb.AppendLine("4. Genre scores.");
			sb.AppendLine("-----------------------------------------------------------");
			var genreDistributionTable = _channel.CurrentOnlineDistributionTable;
			var genreDistribution = genreDistributionTable.GetRowByGenre(_genres.CurrentGenre);
			foreach (var psychotype in EnumHelper<Psychotype>.All)
			{
				// Trolls ignore the genre distribution and get a flat +1; every other psychotype
				// gets its share in the genre scaled by GenreScoreMultiplier.
				if (psychotype != Psychotype.Troll)
				{
					scores[(int) psychotype] += genreDistribution.GetDistributionByPsychotype(psychotype) * Rules.Get.GenreScoreMultiplier;
					sb.AppendFormat("Adding genre influence, score: {0} (percent of {1} in genre {2} is {3})" + Environment.NewLine,
						scores[(int) psychotype], psychotype, _genres.CurrentGenre, genreDistribution.GetDistributionByPsychotype(psychotype));
				}
				else
				{
					scores[(int) psychotype] += 1;
					sb.AppendFormat("Trolls get +1 from genre, score: {0}" + Environment.NewLine, scores[(int) psychotype]);
				}
			}

			sb.AppendLine("-----------------------------------------------------------");
			sb.AppendLine("5. Stat&skill scores.");
			sb.AppendLine("-----------------------------------------------------------");
			foreach (var psychotype in EnumHelper<Psychotype>.All)
			{
				var statContribution = EnumHelper<Stat>.All.Sum(stat => _streamer.GetStat(stat).Total * Rules.Get.GetStatInfluenceOnPsychotypeScore(stat, psychotype));
				scores[(int) psychotype] += statContribution;
				sb.AppendFormat("Psychotype: {0}, stat bonus: {1}, score: {2}" + Environment.NewLine, psychotype, statContribution, scores[(int) psychotype]);

				var skillContribution = EnumHelper<Skill>.All.Sum(skill => _streamer.GetSkill(skill).Total * Rules.Get.GetSkillInfluenceOnPsychotypeScore(skill, psychotype));
				scores[(int) psychotype] += skillContribution;
				sb.AppendFormat("Psychotype: {0}, skill bonus: {1}, score: {2}" + Environment.NewLine, psychotype, skillContribution, scores[(int) psychotype]);
				
				var starInfluence = Rules.Get.GetCurrentGenreStarInfluenceOnPsychotypeScore(_genres.CurrentGenreStar.Total, psychotype);
				scores[(int) psychotype] += starInfluence;
				sb.AppendFormat("Psychotype: {0}, star bonus: {1}, score: {2}" + Environment.NewLine, psychotype, starInfluence, scores[(int) psychotype]);
			}

			// final scores.
			sb.AppendLine("-----------------------------------------------------------");
			sb.AppendLine("6. Score bonus.");
			sb.AppendLine("-----------------------------------------------------------");
			foreach (var psychotype in EnumHelper<Psychotype>.All)
			{
				// Adds both the permanent bonus and this week's bonus.
				scores[(int) psychotype] += (_scoreBonus[(int) psychotype].Total + _currentWeekScoreBonus[(int) psychotype]);
				sb.AppendFormat("Psychotype {0}, score {1} (permabonus {2}, current week bonus: {3})" + Environment.NewLine,
					psychotype, scores[(int) psychotype], _scoreBonus[(int) psychotype].Total, _currentWeekScoreBonus[(int) psychotype]);
			}

			// rounding, clamping and so on
			sb.AppendLine("-----------------------------------------------------------");
			sb.AppendLine("7. Final scores. (Rounding, clamping).");
			sb.AppendLine("-----------------------------------------------------------");
			foreach (var psychotype in EnumHelper<Psychotype>.All)
			{
				// Clamps, then truncates toward zero: 7.9 gives 7, 0.3 gives 1 and 14 gives 11.
				var preRounded = Mathf.Clamp(scores[(int) psychotype], 1f, 11f);
				var rounded = (int) preRounded;
				scores[(int) psychotype] = rounded;
				// MaxScore carries over between calls and only grows.
				MaxScore = Math.Max(MaxScore, rounded);
				sb.AppendFormat("{0}: {1} ({2})" + Environment.NewLine, psychotype, scores[(int) psychotype], preRounded);
			}

			var result = new Score[EnumHelper<Psychotype>.Count];
			// score texts.
			sb.AppendLine("-----------------------------------------------------------");
			sb.AppendLine("8. Score texts.");
			sb.AppendLine("-----------------------------------------------------------");
			foreach (var psychotype in EnumHelper<Psychotype>.All)
			{
				int score = (int) scores[(int) psychotype];

				sb.AppendFormat("Score text for {0}, score: {1}" + Environment.NewLine, psychotype, score);

				// A text qualifies if its fixed Score equals the rounded score, or if its script's
				// condition passes whatever the score is. The list is sorted by priority, highest
				// first.
				var availableTexts = Rules.Get.GetStreamScoreTextsByPsychotype(psychotype)
					.Where(t => t.Score == score || t.Script?.CheckCondition() == true)
					.OrderByDescending(t => t.Priority)
					.ToArray<StreamScoreText>();

				sb.Append("Available texts: ");
				for (var i = 0; i < availableTexts.Length; i++)
				{
					sb.Append(availableTexts[i].Id);
					if (i < availableTexts.Length - 1)
						sb.Append(", ");
				}

				sb.AppendLine();

				var chosen = (StreamScoreText) null;
				if (availableTexts.Length > 0)
				{
					var maxPriority = availableTexts[0].Priority;
					// Because the list is sorted, TakeWhile collects every text that ties for the
					// top priority.
					var priorityTexts = availableTexts.TakeWhile(t => t.Priority == maxPriority).ToArray();

					// Random.Range with int arguments excludes the upper bound, so any index of
					// the tied texts can be picked.
					chosen = priorityTexts[UnityEngine.Random.Range(0, priorityTexts.Length)];
					sb.AppendFormat("{0} was chosen!" + Environment.NewLine, chosen.Id);

					if (chosen.Script != null)
					{
						// The script can rewrite the score in OnScored. The rewritten value goes
						// into the result without clamping and without updating MaxScore.
						chosen.Script.Score = score;
						chosen.Script.OnScored();
						score = chosen.Script.Score;
					}
				}

				// Chosen stays null when no text qualified.
				result[(int) psychotype] = new Score(score, chosen);
			}

			Debug.Log(sb.ToString());

			return result;
		}

		public void StartStream(IStreamerActionInstance[] schedule)
		{
			// Snapshots are taken before anything else in this method changes state.
			FollowersAtWeekStart = (int) _channel.FollowersCount;
			CashAtWeekStart = _streamer.Cash;

			// The week bonuses are cleared before the preparation scripts run, so bonuses added
			// from here on count for this week's calculation.
			for (var i = 0; i < _currentWeekScoreBonus.Length; i++)
				_currentWeekScoreBonus[i] = 0f;

			foreach (var script in _streamPreparationOptions.Select(o => o.Script))
				script.OnStreamStart();

			// The schedule is handed to the action manager only after the preparation scripts have
			// run.
			_streamerActionManager.NextWeek(schedule);
		}

		public void OnStreamStatsClosed()
		{
			// Clearing the options means each set of preparation options is used for only one
			// stream.
			_streamPreparationOptions.Clear();
			StreamNeedsRescheduling();
		}

		/// <summary>
		/// Returns true only on the day the countdown reaches zero. After that, or if it started at
		/// zero, the method returns false.
		/// </summary>
		public bool NextDay()
		{
			if (_dayTillFirstSchedule > 0)
			{
				_dayTillFirstSchedule--;
				if (_dayTillFirstSchedule == 0)
				{
					StreamNeedsRescheduling();
					return true;
				}
			}

			return false;
		}

		public class State
		{
			public State(StreamSchedule streamSchedule)
			{
				// Options are stored by Id and the bonuses by Base only, matching how the
				// constructor rebuilds them.
				StreamPreparationOptions = streamSchedule._streamPreparationOptions.Select(o => o.Id).ToReadOnlyList();
				FollowersAtWeekStart = streamSchedule.FollowersAtWeekStart;
				CashAtWeekStart = streamSchedule.CashAtWeekStart;
				DayTillFirstSchedule = streamSchedule._dayTillFirstSchedule;
				ScoreBonus = streamSchedule._scoreBonus.Select(b => b.Base).ToReadOnlyList();
				CurrentWeekScoreBonus = streamSchedule._currentWeekScoreBonus.ToReadOnlyList();
				MaxScore = streamSchedule.MaxScore;
			}

			private State()
			{
			}

			public IList<string> StreamPreparationOptions { get; private set; }
			public int FollowersAtWeekStart { get; private set; }
			public float CashAtWeekStart { get; private set; }
			public int DayTillFirstSchedule { get; private set; }
			public IList<float> ScoreBonus { get; private set; }
			public IList<float> CurrentWeekScoreBonus { get; private set; }
			public int MaxScore { get; private set; }
		}
	}
}
