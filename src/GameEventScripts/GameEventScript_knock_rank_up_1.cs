/*
 * Offers a one-off promotion once the church score (knock_help + knock_convinced_rnd +
 * viewers_knock − knock_refuse) reaches 6, while the player is hooked and neither closed nor
 * expelled. Every choice sets knock_rank_up_1, which blocks a repeat and is required by
 * knock_rank_up_2.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: knock_rank_up_1
	/// Event Type: Email
	/// Event Description: Emissary!
	/// Limitations: one time time. Cannot be rpeated. 
    /// Works if knock_knock_hooked == 1 (Yes). 
    /// knock_help + knock_convinced_rnd + viewers_knock - knock_refuse >= 6
    /// knock_closed == 0
    /// knock_expelled == 0
    /// choice += voice emotionality appearance
	/// </summary>
	public class GameEventScript_knock_rank_up_1 : GameEventScript
	{
		public GameEventScript_knock_rank_up_1() : base()
		{
		}
		public override bool CheckConditions()
		{
            // Example: help 2, convinced_rnd 3, viewers_knock 1 and refuse 0 give exactly 6, which
            // qualifies.
            if (Globals.Get<int>("knock_knock_hooked") == 1 && Globals.Get<int>("knock_help") + Globals.Get<int>("knock_convinced_rnd") + Globals.Get<int>("viewers_knock") - Globals.Get<int>("knock_refuse") >= 6 && Globals.Get<int>("knock_rank_up_1") == 0 && Globals.Get<int>("knock_closed") == 0 && Globals.Get<int>("knock_expelled") == 0)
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
                Globals.Set("knock_rank_up_1", Globals.Get<int>("knock_rank_up_1") + 1);
                // Cutting knock_refuse by 1 raises the score by 1 toward rank-up 2's threshold of
                // 10 and moves it away from knock_expel's threshold of 3.
                Globals.Set("knock_refuse", Globals.Get<int>("knock_refuse") - 1);
                Streamer.GetStat(Stat.Voice).Base += 5;
            }
            if (step == "step_1" && choice == 1)
            {
                Globals.Set("knock_rank_up_1", Globals.Get<int>("knock_rank_up_1") + 1);
                Streamer.GetStat(Stat.Emotionality).Base += 5;
                Globals.Set("knock_refuse", Globals.Get<int>("knock_refuse") - 1);
            }
            if (step == "step_1" && choice == 2)
            {
                Globals.Set("knock_rank_up_1", Globals.Get<int>("knock_rank_up_1") + 1);
                Streamer.GetStat(Stat.Appearance).Base += 5;
                Globals.Set("knock_refuse", Globals.Get<int>("knock_refuse") - 1);
            }
            // Choice 3 only marks the rank as taken, with no stat gain and no change to
            // knock_refuse.
            if (step == "step_1" && choice == 3)
            {
                Globals.Set("knock_rank_up_1", Globals.Get<int>("knock_rank_up_1") + 1);
			}
		}
	}
}
