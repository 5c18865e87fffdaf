/*
 * Rolls one of three steps, and confirming choice 0 stores 1, 2 or 3 in "charity_pre", which the
 * charity events read. Any non-zero value keeps this event from running again.
 */
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
    //Благаотворительный стрим
    public class GameEventScript_charity_pre : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "01.07.2014" && Globals.Get<int>("charity_pre") == 0;
        }

        public override void OnEventStarting()
        {
            // The 0–99 roll sends 0–20 (21%) to step_1, 21–66 (46%) to step_2 and 67–99 (33%) to
            // step_3. The last test always holds.
            int m = Random.Range(0, 100);
            if (m <= 20)
            {
                NextStep = "step_1";
            }
            else if (m <= 66)
            {
                NextStep = "step_2";
            }
            else if (m <= 100)
            {
                NextStep = "step_3";
            }
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("charity_pre", Globals.Get<int>("charity_pre") + 1);
            }

            if (step == "step_2" && choice == 0)
            {
                Globals.Set("charity_pre", Globals.Get<int>("charity_pre") + 2);
            }
            if (step == "step_3" && choice == 0)
            {
                Globals.Set("charity_pre", Globals.Get<int>("charity_pre") + 3);
            }
        }

    }
}
