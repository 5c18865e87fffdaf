/*
 * Two events share the contract_1 flag. The offer runs while it is 0, and taking it raises the
 * flag to 1. The termination event needs contract_1 at exactly 1 and contract_terminate at 6 or
 * more, and raising contract_1 to 2 closes it as well.
 */
using StreamGame.GameEvents;

namespace GameEventScripts
{
    public class GameEventScript_contract : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "07.06.2014" && Globals.Get<int>("contract_1") == 0;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("contract_1", Globals.Get<int>("contract_1") + 1);
                Inventory.AddItem("mouse_4");
                Inventory.AddItem("micro_3");
                // contract_buff is the effect that termination later removes; contract_checker is
                // a separate buff lasting 7.
                Buffs.Add("contract_buff", 1095);
                Buffs.Add("contract_checker", 7);
            }

            if (step == "start" && choice == 1)
            {
                Globals.Set("contract_1", Globals.Get<int>("contract_1") + 1);
            }
        }
    }

    public class GameEventScript_contract_terminate : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "07.06.2014" && Globals.Get<int>("contract_1") == 1 && Globals.Get<int>("contract_terminate") >= 6;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "start" && choice == 0)
            {
                // Terminating costs 2500 cash with no CheckChoice gate and strips contract_buff
                // before the flag moves to 2.
                Streamer.Cash -= 2500;
                Buffs.Remove("contract_buff");
                Globals.Set("contract_1", Globals.Get<int>("contract_1") + 1);
            }
        }
    }
}
