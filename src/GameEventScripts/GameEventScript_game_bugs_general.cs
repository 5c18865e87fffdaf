/*
 * Emails a game-bug incident from the given date, with no one-time flag, so it can recur.
 * OnEventStarting rolls the opening step and stores the roll in the "game_bugs_try" global. From
 * any opening step, OnChoiceMade resolves the change-game (choice 6) or reinstall (choice 5)
 * option into a success or fail step. Confirming a success step adds random followers. Confirming
 * a fail step removes followers and adds the 7-day "game_bugs_fail_check" buff.
 */
using System;
using UnityEngine;
using StreamGame;
using StreamGame.Util;
using StreamGame.Base;
using StreamGame.GameEvents;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: game_bugs_general
	/// Event Type: Email
	/// Event Description: Game bug
    /// Occurs 31.03.2012 onwards.
	/// </summary>
	public class GameEventScript_game_bugs_general : GameEventScript
	{
		public GameEventScript_game_bugs_general() : base()
		{
		}
		public override bool CheckConditions()
		{
						
			if (Date >= "31.03.2012")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        public override void OnEventStarting()
        {

            // Range excludes its upper bound, so the OldGames roll is 2–5 and never opens step_1.
            // Other genres roll 1–5, and each value maps to one step.
            if (Genres.CurrentGenre == Genre.OldGames)
            {
                Globals.Set("game_bugs_try", UnityEngine.Random.Range(2, 6));
                if (Globals.Get<int>("game_bugs_try") == 2)
                {
                    NextStep = "step_12";
                }
                else if (Globals.Get<int>("game_bugs_try") == 3)
                {
                    NextStep = "step_13";
                }
                else if (Globals.Get<int>("game_bugs_try") == 4)
                {
                    NextStep = "step_14";
                }
                else if (Globals.Get<int>("game_bugs_try") == 5)
                {
                    NextStep = "step_15";
                }
            }
            else
            {
                Globals.Set("game_bugs_try", UnityEngine.Random.Range(1, 6));
                if (Globals.Get<int>("game_bugs_try") == 1)
                {
                    NextStep = "step_1";
                }
                else if (Globals.Get<int>("game_bugs_try") == 2)
                {
                    NextStep = "step_12";
                }
                else if (Globals.Get<int>("game_bugs_try") == 3)
                {
                    NextStep = "step_13";
                }
                else if (Globals.Get<int>("game_bugs_try") == 4)
                {
                    NextStep = "step_14";
                }
                else if (Globals.Get<int>("game_bugs_try") == 5)
                {
                    NextStep = "step_15";
                }
            }

        }
        
        public override void OnChoiceMade(string step, int choice)
        {
        //change_game 

            if (step == "step_1" || step == "step_12" || step == "step_13" || step == "step_14" || step == "step_15")
            {
                if (choice == 6)
                {
                    // The threshold is built only from progress values, so zero luck and
                    // preparation give 0 and every roll fails. At 0.5 each it is 25, and rolls
                    // 0–24 succeed.
                    if (UnityEngine.Random.Range(0, 100) < 25 * Streamer.GetStatProgress(Stat.Luck) + 25 * Streamer.GetSkillProgress(Skill.Preparation))
                    {
                        NextStep = "step_change_game_success";
                    }
                    else
                    {
                        NextStep = "step_change_game_fail";
                    }
                }
            }

        //Reload

        if (step == "step_1" || step == "step_12" || step == "step_13" || step == "step_14" || step == "step_15")
            {
				if (choice == 5)
				{
                    // Example: intelligence progress 0.5 and luck 0.4 give 17.5 + 14 = 31.5, so
                    // rolls 0–31 succeed.
                    if (UnityEngine.Random.Range(0, 100) < 35 * Streamer.GetStatProgress(Stat.Intelligence) + 35 * Streamer.GetStatProgress(Stat.Luck))
                    {
                        NextStep = "step_reinstall_success";
                    }
                    else
                    {
                        NextStep = "step_reinstall_fail";
                    }
                }
            }

        //change_game_success

        if (step == "step_change_game_success" || step == "step_reinstall_success" || step == "step_technical_success")
        {
			if (choice == 0)
			{
                // The count is 3–14, since Range excludes 15.
                Channel.AddFollowersByRandomPsychotype(1f, UnityEngine.Random.Range(3, 15));
            }
        }


        if (step == "step_change_game_fail" || step == "step_reinstall_fail" || step == "step_stream_off" || step == "step_technical_fail_1" || step == "step_technical_fail_2" || step == "step_technical_fail_3" || step == "step_technical_fail_4" || step == "step_technical_fail_5")
        {
            if (choice == 0)
            {
                // Every fail step uses the same 3–14 count with a negative amount and also starts
                // the 7-day check buff.
                Channel.AddFollowersByRandomPsychotype(-1f, UnityEngine.Random.Range(3, 15));
                Buffs.Add("game_bugs_fail_check", 7);
            }
        }
    }
	}
}
