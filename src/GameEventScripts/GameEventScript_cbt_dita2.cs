/*
 * Runs a beta-invitation chain whose state lives in the global "dita_2_beta". CheckConditions
 * admits only values 0 or 1, so setting 2 or 5 stops the event from recurring. At 0,
 * "dita_first_time" chooses between the first offer and the repeat offer. At 1, the next run goes
 * to step_got_beta.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
    //Бета тест dita2
    public class GameEventScript_cbt_dita2 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "31.03.2012" && Date.Year == 2012 && (Globals.Get<int>("dita_2_beta") == 0 || Globals.Get<int>("dita_2_beta") == 1);
        }

        public override void OnEventStarting()
        {
            // The first two branches need the flag at 0. The last one handles 1, since
            // CheckConditions excludes 2 and higher.
            if (Globals.Get<int>("dita_2_beta") == 0 && Globals.Get<int>("dita_first_time") == 0)
            {
                NextStep = "step_1";
            }
            else if (Globals.Get<int>("dita_2_beta") == 0 && Globals.Get<int>("dita_first_time") >= 1)
            {
                NextStep = "step_1_again";
            }
            else if (Globals.Get<int>("dita_2_beta") >= 1)
            {
                NextStep = "step_got_beta";
            }
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            if (step == "step_1_again" && choice == 2 && Streamer.Cash < 25)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                // A 0–99 roll below 40 + 25×luck progress (52.5 at luck 0.5) sets the flag to 1.
                // Otherwise the flag stays 0, and dita_first_time = 1 sends the next run to
                // step_1_again.
                if (Random.Range(0,100) < 25*Streamer.GetStatProgress(Stat.Luck)+40)
                {
                    Globals.Set("dita_2_beta", 1);
                }
                else
                {
                    NextStep = "step_yes_success";
                }
                Globals.Set("dita_first_time", 1);
            }
            if (step == "step_1" && choice == 1)
            {
                Globals.Set("dita_2_beta", 5);
            }

            if (step == "step_1_again" && choice == 1)
            {
                Globals.Set("dita_2_beta", 5);
            }
            // This is the paid option. CheckChoice disables it below 25 cash, matching the
            // deduction.
            if (step == "step_1_again" && choice == 2)
            {
                Streamer.Cash -= 25;
            }
            if(step == "step_1_again" && choice ==0)
            {
                if (Random.Range(0, 100) < 25 * Streamer.GetStatProgress(Stat.Luck) + 40)
                {
                    Globals.Set("dita_2_beta", 1);
                }
                else
                {
                    // Unlike step_1, a failed repeat attempt also sets the flag to 5, ending the
                    // chain.
                    NextStep = "step_yes_success";
                    Globals.Set("dita_2_beta", 5);
                }
                Globals.Set("dita_first_time", 1);
            }
            
            // Both ways of receiving the beta set the flag to 2 and add the 30-long buff. A flag
            // of 2 fails CheckConditions, so the event does not run again.
            if (step == "step_bought_beta" && choice == 0)
            {
                Globals.Set("dita_2_beta", 2);
                Buffs.Add("dita_2_cbt", 30);
            }

            if (step == "step_got_beta" && choice == 0)
            {
                Globals.Set("dita_2_beta", 2);
                Buffs.Add("dita_2_cbt", 30);
            }
        }
    }
}
