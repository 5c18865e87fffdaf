/*
 * A one-time email: both step_1 choices set "email_3" to 1 so it does not recur. Choice 1 also
 * raises the shared "haters" counter, which email_7 raises too.
 */
using StreamGame.Base;
using StreamGame.GameEvents;

namespace GameEventScripts
{
    //Письмо email 3 про кости
    public class GameEventScript_email_3 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "20.09.2013" && Globals.Get<int>("email_3") == 0;
        }
        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            // Choice 0 stays disabled until the StressResist skill total reaches 49; a total of 48
            // still blocks it.
            if (step == "step_1" && choice == 0 && Streamer.GetSkill(Skill.StressResist).Total < 49)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }
        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "step_1" && choice == 0)
            {
                Globals.Set("email_3", 1);
            }

            if (step == "step_1" && choice == 1)
            {
                Globals.Set("email_3", 1);
                Globals.Set("haters", Globals.Get<int>("haters") + 1);
            }
        }
    }
}
