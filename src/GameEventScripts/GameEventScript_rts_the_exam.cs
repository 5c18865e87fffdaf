/*
 * Final exam, offered while streaming Strategy once the chain reaches 03_complete or after an
 * earlier failure. The success step raises the Strategy star and stores a value that ends
 * eligibility. The fail step stores exam_failed, which keeps the event available.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_rts_the_exam : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Genres.CurrentGenre == Genre.Strategy && (Globals.Get("rts_exam") == "03_complete" || Globals.Get("rts_exam") == "exam_failed");
		}

		public override void OnEventStarting()
		{
			// A retry starts from start_from_failed instead of the opening step.
			if (Globals.Get("rts_exam") == "exam_failed")
			{
				NextStep = "start_from_failed";
			}
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "success")
			{
				Genres.GetStar(Genre.Strategy).Base++;
				Globals.Set("rts_exam", "rts_exam_complete");
			}
			if (step == "fail")
			{
				Globals.Set("rts_exam", "exam_failed");
			}
		}
	}
}
