/*
 * Opens the exam chain when rts_exam is unset and Strategy has been streamed at least 300000 days;
 * completing it, whatever the choices, records 01_complete for the next link.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_rts_exam_01 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return !Globals.IsSet("rts_exam") && !(Genres.GetDaysStreamedGenre(Genre.Strategy) < 300000);
		}

		public override void OnEventComplete()
		{
			Globals.Set("rts_exam", "01_complete");
		}
	}
}
