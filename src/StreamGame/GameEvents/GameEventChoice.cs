/*
 * A choice in an event step, where NextStep names the step it leads to.
 */
namespace StreamGame.GameEvents
{
	public class GameEventChoice
	{
		private GameEventChoice()
		{
		}

		public string NextStep { get; private set; }
		public bool HasConditionText { get; private set; }
	}
}
