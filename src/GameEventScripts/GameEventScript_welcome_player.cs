/*
 * Day-2 welcome event whose step_1 choice 0 seeds the starting state: several check buffs with
 * duration 0, a good_parents buff lasting 430, rent_first_room, parent_rep at 80 and tutorial at
 * 1.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_welcome_player : GameEventScript
    {
        public override bool CheckConditions()
        {
            return DayFromStart == 2;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Buffs.Add("money_check", 0);
                Buffs.Add("no_micro_check", 0);
                Buffs.Add("sunglare_check", 0);
                Buffs.Add("no_webcam_check", 0);
                Buffs.Add("good_parents", 430);
                Buffs.Add("rent_first_room", 0);
                Globals.Set("parent_rep", 80);
                Globals.Set("tutorial", 1);

                // The rich perk starts the tutorial at 2 instead, which tutorial_2 and tutorial_3
                // accept but tutorial_1 does not.
                if (Perks.Has("rich"))
                {
                    Globals.Set("tutorial", Globals.Get<int>("tutorial") + 1);
                }
            }
        }
    }
}
