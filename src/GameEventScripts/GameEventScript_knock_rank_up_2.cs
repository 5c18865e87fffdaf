/*
 * Offers the second one-off promotion once the church score reaches 10, knock_rank_up_1 is 1 and
 * knock_rank_up_2 is still 0, under the same hooked, not-closed, not-expelled rule. Choices 0 and
 * 1 add 5 to the base of Luck or Intelligence and lower knock_refuse by 1. Choice 2 only marks the
 * rank as taken.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: knock_rank_up_2
	/// Event Type: Email
	/// Event Description: Emissary!
	/// Limitations: one time time. Cannot be rpeated. 
    /// Works if knock_knock_hooked == 1 (Yes). 
    /// knock_help + knock_convinced_rnd + viewers_knock - knock_refuse >= 10
    /// knock_rank_up_1 == 1
    /// knock_closed == 0
    /// knock_expelled == 0
    /// choice += luck intelligence
	/// </summary>
	public class GameEventScript_knock_rank_up_2 : GameEventScript
	{
		public GameEventScript_knock_rank_up_2() : base()
		{
		}
		public override bool CheckConditions()
		{
            // Taking a stat at rank 1 already lowered knock_refuse, so a score of 9 then becomes
            // 10 and qualifies with no new action.
            if (Globals.Get<int>("knock_knock_hooked") == 1 && Globals.Get<int>("knock_help") + Globals.Get<int>("knock_convinced_rnd") + Globals.Get<int>("viewers_knock") - Globals.Get<int>("knock_refuse") >= 10 && Globals.Get<int>("knock_rank_up_2") == 0 && Globals.Get<int>("knock_rank_up_1") == 1 && Globals.Get<int>("knock_closed") == 0 && Globals.Get<int>("knock_expelled") == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		public override void OnChoiceMade(string step, int choice)
		{
            if (step == "step_1" && choice == 0)
			{
                Globals.Set("knock_rank_up_2", Globals.Get<int>("knock_rank_up_2") + 1);
                Streamer.GetStat(Stat.Luck).Base += 5;
                // knock_refuse is lowered even from 0, so it can go negative, which adds to the
                // score.
                Globals.Set("knock_refuse", Globals.Get<int>("knock_refuse") - 1);
            }
            if (step == "step_1" && choice == 1)
            {
                Globals.Set("knock_rank_up_2", Globals.Get<int>("knock_rank_up_2") + 1);
                Streamer.GetStat(Stat.Intelligence).Base += 5;
                Globals.Set("knock_refuse", Globals.Get<int>("knock_refuse") - 1);
            }
            if (step == "step_1" && choice == 2)
            {
                Globals.Set("knock_rank_up_2", Globals.Get<int>("knock_rank_up_2") + 1);
            }
		}
	}
}
