/*
 * Runs an incoming raid once after day 405. Starting it sets event_raid_in to out, which both
 * blocks a rerun and makes the raid_out event eligible. Fake online rises by 2000 at the start and
 * falls by 1850 at completion, leaving 150 extra.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_raid_in : GameEventScript {
        public override bool CheckConditions() {
            return !Globals.IsSet("event_raid_in") && DayFromStart > 405;
        }

        public override CheckChoiceResult CheckChoice(string step, int choice) {
            if (step == "start" && choice == 2) {
                // Choice 2 shows only with a StressResist total of 30 or more, and choosing it
                // adds the raid_in_calm buff.
                return Streamer.GetSkill(Skill.StressResist).Total >= 30 ? CheckChoiceResult.Ok : CheckChoiceResult.Hide;
            }

            return CheckChoiceResult.Ok;
        }

        public override void OnEventStarting() {
            Globals.Set("event_raid_in", "out");
            // This must stay paired with the 1850 subtraction in OnEventComplete, since the two
            // together set the net change.
            Channel.FakeOnline += 2e3f;
        }

        public override void OnEventComplete() {
            Channel.FakeOnline -= 1850f;
            Buffs.Add("raid_in_check", 7);
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "start" && choice == 0) {
                Buffs.Add("raid_in_troll", 7);
                Buffs.Add("raid_in_troll_check", 7);
            }

            if (step == "start" && choice == 1) {
                // This rolls 0..99 against a threshold. With Luck and Acting progress both at 0.5,
                // the threshold is 15 + 35 = 50, so half the rolls succeed and add the acting
                // buffs.
                bool skip = UnityEngine.Random.Range(0, 100) < 30 * Streamer.GetStatProgress(Stat.Luck) + 70 * Streamer.GetSkillProgress(Skill.Acting);

                if (skip) {
                    NextStep = "impress_success";
                    Buffs.Add("raid_in_acting", 7);
                    Buffs.Add("raid_in_acting_check", 7);
                } else {
                    NextStep = "impress_failure";
                }
            }

            if (step == "start" && choice == 2) {
                Buffs.Add("raid_in_calm", 7);
            }

            if (step == "explain" && choice == 0) {
                Channel.AddFollowersByRandomPsychotype(10f, 5);
            }
        }
    }
}
