/*
 * Follows up a chosen charity direction. On start it sizes the raised sum from follower count and
 * luck, stores it in "charitymoney", and routes to the money-choice step of the first set
 * direction. Taking or refusing the money both reset all three direction flags and raise
 * charity_count, so the event needs a new flag to run again and stops once the count reaches 2.
 * Taking the money rolls for a quarter payout or a costly failure. GetFormatParams reads the
 * stored sum for step text, and OnEventComplete clears it.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
    //Благаотворительный стрим Выбор сумм
    public class GameEventScript_charity_money_choice : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "14.08.2014" && Globals.Get<int>("charity_count") < 2 && (Globals.Get<int>("detdom") >= 1 || Globals.Get<int>("africa") >= 1 || Globals.Get<int>("hospital") >= 1);
        }

        public override object[] GetFormatParams(string step)
        {
            // Money-choice steps get the full sum and its quarter, e.g. 500 and 125. The outcome
            // steps get only the quarter.
            if (step=="detdom_money_choice" || step == "africa_money_choice" || step == "hospital_money_choice")
            {
                var moneyPerDir = Globals.Get<float>("charitymoney");
                return new object[] { moneyPerDir, moneyPerDir/4 };
            }

            if (step == "take_money_fail" || step == "take_money_success")
            {
                var mPerDir = Globals.Get<float>("charitymoney");
                return new object[] { mPerDir / 4 };
            }
            return null;
        }

        public override void OnEventStarting()
        {
            // This is the percent of followers raised; at luck progress 0.5 it ranges from 4 to 7.
            // Unity's float Random.Range includes both ends. For example, 10,000 followers at 5%
            // gives 10000/100×5 = 500.
            float minPerc = 3 + 2 * Streamer.GetStatProgress(Stat.Luck);
            float maxPerc = 6 + 2 * Streamer.GetStatProgress(Stat.Luck);
            float curMoney = Channel.FollowersCount / 100f * Random.Range(minPerc, maxPerc);
            // System.Math.Round with 0 digits rounds halves to even, so 2.5 becomes 2.
            curMoney = (float)System.Math.Round(curMoney, 0);
            Globals.Set("charitymoney", curMoney);
            // Only the first set flag counts, checked in the order detdom, africa, hospital.
            if (Globals.Get<int>("detdom") >= 1)
            {
                NextStep = "detdom_money_choice";
            }
            else if (Globals.Get<int>("africa") >= 1)
            {
                NextStep = "africa_money_choice";
            }
            else if (Globals.Get<int>("hospital") >= 1)
            {
                NextStep = "hospital_money_choice";
            }
        }

        public override void OnChoiceMade(string step, int choice)
        {
            //Take money
            if (step == "detdom_money_choice" || step == "africa_money_choice" || step == "hospital_money_choice")
            {
                if (choice == 1)
                {
                    Globals.Set("charity_count", Globals.Get<int>("charity_count") + 1);
                    Globals.Set("detdom", 0);
                    Globals.Set("africa", 0);
                    Globals.Set("hospital", 0);
                    var m = Random.Range(0, 100);
                    // Taking the money succeeds when the 0–99 roll is below 30 + 40×luck progress,
                    // e.g. 50 at luck 0.5.
                    if (m < 30+40 * Streamer.GetStatProgress(Stat.Luck))
                    {
                        NextStep = "take_money_success";
                    }
                    else
                    {
                        NextStep = "take_money_fail";
                    }
                }
            }
            // Refuse money
            if (step == "detdom_money_choice" || step == "africa_money_choice" || step == "hospital_money_choice")
            {
                if (choice == 0)
                {
                    Globals.Set("charity_count", Globals.Get<int>("charity_count") + 1);
                    Globals.Set("detdom", 0);
                    Globals.Set("africa", 0);
                    Globals.Set("hospital", 0);
                    Buffs.Add("charity_success_check", 7);
                }
            }

            //Fail
            if (step == "take_money_fail" && choice == 0)
            {
                // The fine is a flat 3000 and does not depend on charitymoney.
                Streamer.Cash -= 3000;
                Buffs.Add("take_money_buff", 21);
                Buffs.Add("take_money_debuff", 21);
                Globals.Set("charity_takemoney_fail", Globals.Get<int>("charity_takemoney_fail") + 1);
                Channel.SetStreamOffline(14,StreamOfflineType.Jail);
                Buffs.Add("take_money_fail_check", 21);
            }

            //карма за предыдущий стрим
            if (step == "detdom_money_choice" && choice == 0 && Globals.Get<int>("charity_pre") == 1)
            {
                Buffs.Add("karma_buff", 30);
            }
            if (step == "africa_money_choice" && choice == 0 && Globals.Get<int>("charity_pre") == 2)
            {
                Buffs.Add("karma_buff", 30);
            }
            if (step == "hospital_money_choice" && choice == 0 && Globals.Get<int>("charity_pre") == 3)
            {
                Buffs.Add("karma_buff", 30);
            }
            //успех
            if (step == "take_money_success" && choice == 0)
            {
                // Pays the same quarter that GetFormatParams showed. The stored sum is still
                // present because OnEventComplete clears it only at the end.
                Streamer.AddCash(Globals.Get<float>("charitymoney") / 4);
                Buffs.Add("charity_success_check", 7);
            }
        }

        public override void OnEventComplete()
        {
            Globals.Clear("charitymoney");
        }
    }
}
