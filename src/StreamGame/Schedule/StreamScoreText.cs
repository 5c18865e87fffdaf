/*
 * Describes a score text from rules data for one psychotype. A text either has a fixed Score or,
 * when Score is null, a script attached by Id. StreamSchedule selects texts by Score match or
 * script condition, then lets the chosen script adjust the score.
 */
using System.Runtime.Serialization;
using StreamGame.Base;
using StreamGame.Serialization;
using StreamGame.Util;

namespace StreamGame.Schedule
{
	public class StreamScoreText
	{
		public string Id { get; private set; }
		public int Priority { get; private set; }
		public Psychotype Psychotype { get; private set; }
		public StreamScoreTextScript Script { get; private set; }
		public int? Score { get; private set; }
		public string Sound { get; private set; }

		public string Text => $"score_{Id}";

		[OnDeserialized]
		private void OnDeserialized(StreamingContext ctx)
		{
			// The script is attached only when Score is absent, so texts with a fixed score are
			// never matched by condition.
			if (Score == null)
				Script = ctx.GetRulesContext().ScriptFactory.Create<StreamScoreTextScript>(Id);
		}
	}

	public abstract class StreamScoreTextScript : Script
	{
		/// <summary>
		/// Score calculated by the default algorithm; may be changed in OnScored.
		/// </summary>
		public int Score { get; set; }
		public virtual void OnScored() { }
		public abstract bool CheckCondition();
	}
}
