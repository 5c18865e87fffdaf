/*
 * Describes one stream preparation option read from rules data. Once deserialization fills Id, it
 * attaches a script whose class is found from that Id. StreamSchedule runs the script's
 * OnStreamStart when a stream starts.
 */
using System.Runtime.Serialization;
using StreamGame.Serialization;
using UnityEngine;

namespace StreamGame.Schedule
{
	public class StreamPreparationOption
	{
		public string Id { get; private set; }

		public int RequiredSkill { get; private set; }

		public StreamPreparationOptionScript Script { get; private set; }

		public int ActionPointsChange { get; private set; }

		public int CashCost { get; private set; }

		public string Text => $"preparation_option_{Id}";

		/// <summary>
		/// Runs after deserialization has set Id. Create returns null when no class matches the Id,
		/// and Script is then left null.
		/// </summary>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext ctx) => Script = ctx.GetRulesContext().ScriptFactory.Create<StreamPreparationOptionScript>(Id);
	}

	public abstract class StreamPreparationOptionScript : Script
	{
		/// <summary>
		/// Called when stream is started.
		/// </summary>
		public abstract void OnStreamStart();
	}
}
