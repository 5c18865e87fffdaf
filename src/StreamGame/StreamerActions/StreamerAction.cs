/*
 * Rule data for one streamer action, filled by the JSON serializer through the private constructor
 * and private setters. After loading, OnDeserialized attaches a script created from Id. Per-level
 * lists are indexed by level minus one, and scores are looked up by result and psychotype with 0
 * as the default.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Modifiers;
using StreamGame.Serialization;
using StreamGame.Util;

namespace StreamGame.StreamerActions {
	public class StreamerAction {
		/// <summary>
		/// Filled from the JSON key "scorePerPsychotype" because of the underscore-stripping
		/// resolver.
		/// </summary>
		private readonly Dictionary<StreamerActionResult, Dictionary<Psychotype, float>> _scorePerPsychotype;
	
		/// <summary>
		/// These defaults apply when the JSON omits a list; with an empty ExperiencePerLevel,
		/// LevelMax is 1.
		/// </summary>
		private StreamerAction() {
			ExperiencePerLevel = new List<int>().AsReadOnly();
			StreamerExperienceRewardPerLevel = new List<int>().AsReadOnly();
			ActionPointsCostPerLevel = new List<int>().AsReadOnly();
			_scorePerPsychotype = new Dictionary<StreamerActionResult, Dictionary<Psychotype, float>>();
		}

		public string Id { get; private set; }
		public bool Hidden { get; private set; }
		public string ProgressText { get; private set; }
		public IList<int> ExperiencePerLevel { get; private set; }
		public IList<int> StreamerExperienceRewardPerLevel { get; private set; }
		public int Priority { get; private set; }
		public int Duration { get; private set; }
		public IList<int> ActionPointsCostPerLevel { get; private set; }
		public StreamerActionScript Script { get; private set; }
		public string Category { get; private set; }

		public int LevelMax {
			// Each entry is the experience needed to leave one level below the top. For example,
			// [3, 5] gives LevelMax 3.
			get { return ExperiencePerLevel.Count + 1; }
		}

		public float GetScoreByPsychotype( StreamerActionResult result, Psychotype p ) {
			// Either lookup returns 0 when the result or the psychotype has no entry.
			var scorePerName = _scorePerPsychotype.GetValueOrDefault( result );

			if( scorePerName == null ) {
				return 0;
			}

			return scorePerName.GetValueOrDefault( p, 0 );
		}

		[OnDeserialized]
		private void OnDeserialized( StreamingContext ctx ) {
			// Needs deserialization to run with a RulesSerializationContext as
			// StreamingContext.Context, or GetRulesContext returns null and this throws. Id is
			// already populated when the callback runs.
			Script = ctx.GetRulesContext().ScriptFactory.Create<StreamerActionScript>( Id );
		}
	}
}
