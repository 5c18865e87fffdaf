/*
 * Offers a charity stream once charity_pre has set its global and no direction flag is pending.
 * Confirming step_1 adds a 7-long buff and raises charity_count, which CheckConditions caps below
 * 1. Each direction step raises its own global, which charity_money_choice later requires.
 */
using StreamGame.GameEvents;

namespace GameEventScripts
{
    //Благаотворительный стрим
    public class GameEventScript_charity : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "07.08.2014" && Globals.Get<int>("detdom") == 0 && Globals.Get<int>("africa") == 0 && Globals.Get<int>("hospital") == 0 && Globals.Get<int>("charity_count") < 1 && Globals.Get<int>("charity_pre") > 0;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Buffs.Add("charity_buff", 7);
                Globals.Set("charity_count", Globals.Get<int>("charity_count") + 1);
            }
            if (step == "step_charity_detdom" && choice == 0)
            {
                Globals.Set("detdom", Globals.Get<int>("detdom") + 1);
            }
            if (step == "step_charity_africa" && choice == 0)
            {
                Globals.Set("africa", Globals.Get<int>("africa") + 1);
            }
            if (step == "step_charity_hospital" && choice == 0)
            {
                Globals.Set("hospital", Globals.Get<int>("hospital") + 1);
            }
        }

    }
}
