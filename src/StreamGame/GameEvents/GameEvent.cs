/*
 * Rules definition of an event made of steps keyed by id, entered at InitialStep and linked by
 * each choice's NextStep.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using StreamGame.GameRules;
using StreamGame.Serialization;
using StreamGame.Util;

namespace StreamGame.GameEvents
{
	public class GameEvent
	{
		private Dictionary<string, GameEventStep> _steps;
		private string _initialStep;

		private GameEvent()
		{
		}

		public string Id { get; private set; }
		public StepType Type { get; private set; }
		public int ExperienceReward { get; private set; }
		public int Cooldown { get; private set; }
		public int RandomCooldown { get; private set; }
		public int Priority { get; private set; }
		public bool MustTrigger { get; private set; }
		public GameEventScript Script { get; private set; }
		/// <summary>
		/// A missing or empty initial step falls back to the step id "start".
		/// </summary>
		public string InitialStep => string.IsNullOrEmpty(_initialStep) ? "start" : _initialStep;

		public GameEventStep GetStep(string id)
		{
			return _steps.GetValueOrDefault(id);
		}

		public IEnumerable<GameEventStep> Steps => _steps.Values;

		[OnDeserialized]
		private void OnDeserialized(StreamingContext ctx)
		{
			// Unlike Buff, a script is requested for every event, keyed by the event id.
			Script = ctx.GetRulesContext().ScriptFactory.Create<GameEventScript>(Id);
		}
	}
}
