/*
 * Repeatable bot-buying event, offered while botsban and bots_refuse are below 1 and bots_counter
 * stays under 30. Each of the three tiers charges cash, adds fake online viewers and a buff
 * lasting 30, then raises bots_counter by a small or large step depending on a luck roll. Once
 * bots_counter reaches 30 this event stops and botsban's condition is met, so the step sizes
 * decide how many purchases fit before the ban.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using System;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_bots : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Date >= "01.09.2013" && Globals.Get<int>("botsban") < 1 && Globals.Get<int>("bots_counter") < 30 && Globals.Get<int>("bots_refuse") < 1;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice)
        {
            // Each tier is disabled below its price of 100, 150 or 200 cash, matching the
            // deductions in OnChoiceMade.
            if (step == "start" && choice == 0 && Streamer.Cash < 100f)
            {
                return CheckChoiceResult.Disable;
            }

            if (step == "start" && choice == 1 && Streamer.Cash < 150f)
            {
                return CheckChoiceResult.Disable;
            }

            if (step == "start" && choice == 2 && Streamer.Cash < 200f)
            {
                return CheckChoiceResult.Disable;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "start" && choice == 0)
            {
                Streamer.Cash -= 100;
                Channel.FakeOnline += 1000;
                Buffs.Add("bots_1", 30);

                // Luck roll: the integer Random.Range(0, 100) gives 0 to 99, so if
                // GetStatProgress(Luck) returns 0.3, rolls 0 to 29 pass, a 30% chance of the
                // smaller increment.
                if (UnityEngine.Random.Range(0, 100) < 100f * Streamer.GetStatProgress(Stat.Luck))
                {
                    Globals.Set("bots_counter", Globals.Get<int>("bots_counter") + 2);
                }
                else
                {
                    // Unlucky tier-1 rolls add 7 instead of 2. Starting from 0, five unlucky
                    // tier-1 purchases reach 35 and pass the limit of 30, while fifteen lucky ones
                    // are needed to reach 30.
                    Globals.Set("bots_counter", Globals.Get<int>("bots_counter") + 7);
                }
            }

            if (step == "start" && choice == 1)
            {
                Streamer.Cash -= 150;
                Channel.FakeOnline += 2000;
                Buffs.Add("bots_2", 30);

                if (UnityEngine.Random.Range(0, 100) < 100f * Streamer.GetStatProgress(Stat.Luck))
                {
                    Globals.Set("bots_counter", Globals.Get<int>("bots_counter") + 3);
                }
                else
                {
                    Globals.Set("bots_counter", Globals.Get<int>("bots_counter") + 9);
                }
            }

            if (step == "start" && choice == 2)
            {
                Streamer.Cash -= 200;
                Channel.FakeOnline += 5000;
                Buffs.Add("bots_3", 30);

                if (UnityEngine.Random.Range(0, 100) < 100f * Streamer.GetStatProgress(Stat.Luck))
                {
                    Globals.Set("bots_counter", Globals.Get<int>("bots_counter") + 4);
                }
                else
                {
                    // Tier 3 steps are 4 or 12, so three unlucky purchases (36) already pass 30.
                    Globals.Set("bots_counter", Globals.Get<int>("bots_counter") + 12);
                }
            }

            // Refusing raises bots_refuse, and CheckConditions then blocks the offer for good.
            if (step == "start" && choice == 4)
            {
                Globals.Set("bots_refuse", Globals.Get<int>("bots_refuse") + 1);
            }
        }
    }
}
