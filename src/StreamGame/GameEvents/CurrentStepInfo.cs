/*
 * Immutable bundle for the event step being shown: the event, the step, the choice check results
 * and the text format parameters. The list and array are kept as passed, not copied.
 */
using System.Collections.Generic;

namespace StreamGame.GameEvents
{
	public class CurrentStepInfo
	{
		public CurrentStepInfo(GameEvent gameEvent, GameEventStep gameEventStep,
			IList<CheckChoiceResult> checkChoiceResults, object[] formatParams)
		{
			GameEvent = gameEvent;
			GameEventStep = gameEventStep;
			CheckChoiceResults = checkChoiceResults;
			FormatParams = formatParams;
		}

		public GameEvent GameEvent { get; private set; }
		public GameEventStep GameEventStep { get; private set; }
		public IList<CheckChoiceResult> CheckChoiceResults { get; private set; }
		public object[] FormatParams { get; private set; }
	}
}
