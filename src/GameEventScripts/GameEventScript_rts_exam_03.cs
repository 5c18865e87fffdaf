/*
 * Third link: needs MOBA as the current genre, streamed five or more days in a row, with rts_exam
 * at 02_complete; completion sets 03_complete.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_rts_exam_03 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.CurrentGenre == Genre.MOBA && Genres.DaysContinuouslyStreamedGenre >= 5 && Globals.Get("rts_exam") == "02_complete";
		}

		public override void OnEventComplete()
		{
			Globals.Set("rts_exam", "03_complete");
		}
	}
}
