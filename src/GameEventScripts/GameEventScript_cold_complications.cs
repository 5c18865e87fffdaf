/*
 * Runs a recurring cold-complication event that is driven by the shared integer global
 * "cold_complications". Other events raise this counter, and this script both raises it and clears
 * it. On each start, the counter picks the opening step (1 goes to step_1, 2 to step_12, 3 to
 * step_13, 4 to step_14, and 5 or more to step_15) and adds the cumulative debuffs for that level.
 * CheckChoice greys out paid options when cash is below their price, and OnChoiceMade applies the
 * result. Hospital or cure steps reset the counter to 0 and strip all four debuffs, while ignoring
 * the illness can raise the counter so the next start lands on a worse step. At step_15, choice 0
 * ends the game.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;
using UnityEngine.Events;
namespace GameEventScripts
{
	public class GameEventScript_cold_complications : StreamGame.GameEvents.GameEventScript
	{
		/// <summary>
		/// The event is eligible only while the counter is at least 1, so after any cure or
		/// hospital stay resets it to 0 the event stays dormant until something raises it again.
		/// </summary>
		public override bool CheckConditions()
		{
			return Globals.Get<int>("cold_complications") >= 1;
		}

		/// <summary>
		/// Each threshold equals cash that a later step takes: 150, 250, 400 and 600 match the
		/// cold_complication*_cured deductions, and 100 and 200 match cold_hospital3 and
		/// cold_hospital4. Any step or choice not listed returns Ok.
		/// </summary>
		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			if (step == "step_1" && choice == 1 && Streamer.Cash < 150f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_12" && choice == 1 && Streamer.Cash < 250f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_13" && choice == 0 && Streamer.Cash < 100f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_13" && choice == 1 && Streamer.Cash < 400f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_14" && choice == 0 && Streamer.Cash < 200f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_14" && choice == 1 && Streamer.Cash < 600f)
			{
				return CheckChoiceResult.Disable;
			}
			return CheckChoiceResult.Ok;
		}

		public override void OnEventStarting()
		{
			// Debuffs are cumulative, so level n adds debuffs 1 through n. A counter of 5 or more
			// only routes to step_15 and adds none. Values below 1 never reach here, because
			// CheckConditions rejects them.
			if (Globals.Get<int>("cold_complications") == 1)
			{
				NextStep = "step_1";
				Buffs.Add("cold_complications_debuff_1");
			}
			else if (Globals.Get<int>("cold_complications") == 2)
			{
				NextStep = "step_12";
				Buffs.Add("cold_complications_debuff_1");
				Buffs.Add("cold_complications_debuff_2");
			}
			else if (Globals.Get<int>("cold_complications") == 3)
			{
				NextStep = "step_13";
				Buffs.Add("cold_complications_debuff_1");
				Buffs.Add("cold_complications_debuff_2");
				Buffs.Add("cold_complications_debuff_3");
			}
			else if (Globals.Get<int>("cold_complications") == 4)
			{
				NextStep = "step_14";
				Buffs.Add("cold_complications_debuff_1");
				Buffs.Add("cold_complications_debuff_2");
				Buffs.Add("cold_complications_debuff_3");
				Buffs.Add("cold_complications_debuff_4");
			}
			else if (Globals.Get<int>("cold_complications") >= 5)
			{
				NextStep = "step_15";
			}
		}

		public override void OnChoiceMade(string step, int choice)
		{
			// Each Random.Range(0, 100) call draws a fresh integer from 0 to 99, so the else-if
			// compares a second, independent roll. Example with luck progress 1: a first roll of
			// 52 gives 52 - 5 = 47, which is below 50, so the counter rises by 1. A first roll of
			// 70 gives 65 and fails, and then a second roll minus 5 below 100 adds 2 instead.
			if (step == "step_1" && choice == 2 && Random.Range(0, 100) - 5f * Streamer.GetStatProgress(Stat.Luck) < 50f)
			{
				Globals.Set("cold_complications", Globals.Get<int>("cold_complications") + 1);
			}
			else if (step == "step_1" && choice == 2 && Random.Range(0, 100) - 5f * Streamer.GetStatProgress(Stat.Luck) < 100f)
			{
				Globals.Set("cold_complications", Globals.Get<int>("cold_complications") + 2);
			}
			if (step == "cold_hospital" && choice == 0)
			{
				// This hospital path takes the stream offline with first argument 7 (10, 14 and 21
				// for the later hospital steps). It clears the whole level, not just the current
				// debuff.
				Channel.SetStreamOffline(7, StreamOfflineType.Hospital);
				Globals.Set("cold_complications", 0);
				Buffs.Remove("cold_complications_debuff_1");
				Buffs.Remove("cold_complications_debuff_2");
				Buffs.Remove("cold_complications_debuff_3");
				Buffs.Remove("cold_complications_debuff_4");
			}
			if (step == "cold_complication_cured" && choice == 0)
			{
				// Cash is subtracted here with no check of its own; the matching 150 threshold
				// sits in CheckChoice on step_1 choice 1.
				Streamer.Cash -= 150f;
				Globals.Set("cold_complications", 0);
				Buffs.Remove("cold_complications_debuff_1");
				Buffs.Remove("cold_complications_debuff_2");
				Buffs.Remove("cold_complications_debuff_3");
				Buffs.Remove("cold_complications_debuff_4");
			}
			// Ignoring the illness at level 2 always raises the counter by 1, so the next start
			// opens at step_13.
			if (step == "step_12" && choice == 2)
			{
				Globals.Set("cold_complications", Globals.Get<int>("cold_complications") + 1);
			}
			if (step == "cold_hospital2" && choice == 0)
			{
				Channel.SetStreamOffline(10, StreamOfflineType.Hospital);
				Globals.Set("cold_complications", 0);
				Buffs.Remove("cold_complications_debuff_1");
				Buffs.Remove("cold_complications_debuff_2");
				Buffs.Remove("cold_complications_debuff_3");
				Buffs.Remove("cold_complications_debuff_4");
			}
			if (step == "cold_complication2_cured" && choice == 0)
			{
				Streamer.Cash -= 250f;
				Globals.Set("cold_complications", 0);
				Buffs.Remove("cold_complications_debuff_1");
				Buffs.Remove("cold_complications_debuff_2");
				Buffs.Remove("cold_complications_debuff_3");
				Buffs.Remove("cold_complications_debuff_4");
			}
			if (step == "step_13" && choice == 0)
			{
				Buffs.Add("genyantritis_1");
			}
			if (step == "step_13" && choice == 1)
			{
				Buffs.Add("genyantritis_1");
				Buffs.Add("hospital_drugs_1", 5);
			}
			if (step == "step_13" && choice == 2)
			{
				Buffs.Add("genyantritis_1");
				// Luck weighs 10 in this test and 30 in the else-if, and the two tests use
				// separate rolls. A counter of 3 becomes 4 or 5, and 5 sends the next start
				// straight to step_15.
				if (Random.Range(0, 100) - 10f * Streamer.GetStatProgress(Stat.Luck) < 50f)
				{
					Globals.Set("cold_complications", Globals.Get<int>("cold_complications") + 1);
				}
				else if (Random.Range(0, 100) - 30f * Streamer.GetStatProgress(Stat.Luck) < 100f)
				{
					Globals.Set("cold_complications", Globals.Get<int>("cold_complications") + 2);
				}
			}
			if (step == "cold_hospital3" && choice == 0)
			{
				Channel.SetStreamOffline(14, StreamOfflineType.Hospital);
				Streamer.Cash -= 100f;
				Globals.Set("cold_complications", 0);
				Buffs.Remove("cold_complications_debuff_1");
				Buffs.Remove("cold_complications_debuff_2");
				Buffs.Remove("cold_complications_debuff_3");
				Buffs.Remove("cold_complications_debuff_4");
			}
			if (step == "cold_complication3_cured" && choice == 0)
			{
				Streamer.Cash -= 400f;
				Globals.Set("cold_complications", 0);
				Buffs.Remove("cold_complications_debuff_1");
				Buffs.Remove("cold_complications_debuff_2");
				Buffs.Remove("cold_complications_debuff_3");
				Buffs.Remove("cold_complications_debuff_4");
			}
			if (step == "step_14" && choice == 0)
			{
				Buffs.Add("genyantritis_2");
			}
			if (step == "step_14" && choice == 1)
			{
				Buffs.Add("genyantritis_2");
				Buffs.Add("hospital_drugs_2", 7);
			}
			if (step == "step_14" && choice == 2)
			{
				Buffs.Add("genyantritis_2");
				// From level 4 this takes the counter to 5, so the next start routes to step_15.
				Globals.Set("cold_complications", Globals.Get<int>("cold_complications") + 1);
			}
			if (step == "cold_hospital4" && choice == 0)
			{
				Streamer.Cash -= 200f;
				Channel.SetStreamOffline(21, StreamOfflineType.Hospital);
				Globals.Set("cold_complications", 0);
				Buffs.Remove("cold_complications_debuff_1");
				Buffs.Remove("cold_complications_debuff_2");
				Buffs.Remove("cold_complications_debuff_3");
				Buffs.Remove("cold_complications_debuff_4");
			}
			if (step == "cold_complication4_cured" && choice == 0)
			{
				Streamer.Cash -= 600f;
				Globals.Set("cold_complications", 0);
				Buffs.Remove("cold_complications_debuff_1");
				Buffs.Remove("cold_complications_debuff_2");
				Buffs.Remove("cold_complications_debuff_3");
				Buffs.Remove("cold_complications_debuff_4");
			}
			if (step == "step_15" && choice == 0)
			{
				// Ends the run with a negative game-over reason.
				GameOver("dead", GameOverReasonType.Negative);
			}
		}
	}
}
