/*
 * Second link: available only while rts_exam is 01_complete, and completing it advances the value
 * to 02_complete.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_rts_exam_02 : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Globals.Get("rts_exam") == "01_complete";
		}

		public override void OnEventComplete()
		{
			Globals.Set("rts_exam", "02_complete");
		}
	}
}
