/*
 * One screen of an event with its choices; Type is optional here, unlike the event's own Type.
 */
using System.Collections.Generic;

namespace StreamGame.GameEvents
{
	public class GameEventStep
	{
		protected GameEventStep()
		{
		}

		public string Id { get; private set; }
		public string Image { get; private set; }
		public StepType? Type { get; private set; }
		public HeaderType HeaderType { get; private set; }
		public IList<GameEventChoice> Choices { get; private set; }
		public string Sound { get; private set; }
	}
}
