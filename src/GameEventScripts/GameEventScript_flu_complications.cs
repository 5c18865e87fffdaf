/*
 * Runs the flu counterpart of the cold-complication event, keyed on the shared integer global
 * "flu_complications", which other events raise. Each start reads the counter to pick the opening
 * step (1 to step_1, 2 to step_12, 3 to step_13, 4 to step_14, 5 or more to step_15) and adds
 * cumulative flu debuffs. It uses pneumonia buffs where the cold script uses genyantritis, along
 * with higher prices and longer hospital stays. Hospital and cure steps reset the counter to 0 and
 * remove all four flu debuffs, while ignoring the illness pushes the counter up toward the fatal
 * step_15.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;
using UnityEngine.Events;
namespace GameEventScripts
{
	public class GameEventScript_flu_complications : StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			return Globals.Get<int>("flu_complications") >= 1;
		}

		/// <summary>
		/// Thresholds 250, 400, 600 and 1000 equal the flu_complication*_cured deductions, and 250
		/// and 500 equal what flu_hospital3 and flu_hospital4 take. Unlisted steps and choices stay
		/// enabled.
		/// </summary>
		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			if (step == "step_1" && choice == 1 && Streamer.Cash < 250f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_12" && choice == 1 && Streamer.Cash < 400f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_13" && choice == 0 && Streamer.Cash < 250f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_13" && choice == 1 && Streamer.Cash < 600f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_14" && choice == 0 && Streamer.Cash < 500f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_14" && choice == 1 && Streamer.Cash < 1000f)
			{
				return CheckChoiceResult.Disable;
			}
			return CheckChoiceResult.Ok;
		}

		public override void OnEventStarting()
		{
			// Level n adds flu debuffs 1 through n. A counter of 5 or more only sets step_15, and
			// a counter below 1 never gets here because CheckConditions requires at least 1.
			if (Globals.Get<int>("flu_complications") == 1)
			{
				NextStep = "step_1";
				Buffs.Add("flu_complications_debuff_1");
			}
			else if (Globals.Get<int>("flu_complications") == 2)
			{
				NextStep = "step_12";
				Buffs.Add("flu_complications_debuff_1");
				Buffs.Add("flu_complications_debuff_2");
			}
			else if (Globals.Get<int>("flu_complications") == 3)
			{
				NextStep = "step_13";
				Buffs.Add("flu_complications_debuff_1");
				Buffs.Add("flu_complications_debuff_2");
				Buffs.Add("flu_complications_debuff_3");
			}
			else if (Globals.Get<int>("flu_complications") == 4)
			{
				NextStep = "step_14";
				Buffs.Add("flu_complications_debuff_1");
				Buffs.Add("flu_complications_debuff_2");
				Buffs.Add("flu_complications_debuff_3");
				Buffs.Add("flu_complications_debuff_4");
			}
			else if (Globals.Get<int>("flu_complications") >= 5)
			{
				NextStep = "step_15";
			}
		}

		public override void OnChoiceMade(string step, int choice)
		{
			// The second, independent roll here subtracts 10 times luck, not 5 as in the first
			// test. Example with luck progress 1: a first roll of 58 gives 53, which is not below
			// 50; then a second roll of 80 gives 70, which is below 100, so the counter rises by
			// 2.
			if (step == "step_1" && choice == 2 && Random.Range(0, 100) - 5f * Streamer.GetStatProgress(Stat.Luck) < 50f)
			{
				Globals.Set("flu_complications", Globals.Get<int>("flu_complications") + 1);
			}
			else if (step == "step_1" && choice == 2 && Random.Range(0, 100) - 10f * Streamer.GetStatProgress(Stat.Luck) < 100f)
			{
				Globals.Set("flu_complications", Globals.Get<int>("flu_complications") + 2);
			}
			if (step == "flu_hospital" && choice == 0)
			{
				// Hospital stays pass 10 here, then 14, 21 and 30 for flu_hospital2 to
				// flu_hospital4. Each clears the counter and every flu debuff.
				Channel.SetStreamOffline(10, StreamOfflineType.Hospital);
				Globals.Set("flu_complications", 0);
				Buffs.Remove("flu_complications_debuff_1");
				Buffs.Remove("flu_complications_debuff_2");
				Buffs.Remove("flu_complications_debuff_3");
				Buffs.Remove("flu_complications_debuff_4");
			}
			if (step == "flu_complication_cured" && choice == 0)
			{
				// This deduction has no cash check of its own; the 250 threshold is in CheckChoice
				// on step_1 choice 1.
				Streamer.Cash -= 250f;
				Globals.Set("flu_complications", 0);
				Buffs.Remove("flu_complications_debuff_1");
				Buffs.Remove("flu_complications_debuff_2");
				Buffs.Remove("flu_complications_debuff_3");
				Buffs.Remove("flu_complications_debuff_4");
			}
			// At level 2, ignoring the illness always adds 1, so the next start opens at step_13.
			if (step == "step_12" && choice == 2)
			{
				Globals.Set("flu_complications", Globals.Get<int>("flu_complications") + 1);
			}
			if (step == "flu_hospital2" && choice == 0)
			{
				Channel.SetStreamOffline(14, StreamOfflineType.Hospital);
				Globals.Set("flu_complications", 0);
				Buffs.Remove("flu_complications_debuff_1");
				Buffs.Remove("flu_complications_debuff_2");
				Buffs.Remove("flu_complications_debuff_3");
				Buffs.Remove("flu_complications_debuff_4");
			}
			if (step == "flu_complication2_cured" && choice == 0)
			{
				Streamer.Cash -= 400f;
				Globals.Set("flu_complications", 0);
				Buffs.Remove("flu_complications_debuff_1");
				Buffs.Remove("flu_complications_debuff_2");
				Buffs.Remove("flu_complications_debuff_3");
				Buffs.Remove("flu_complications_debuff_4");
			}
			if (step == "step_13" && choice == 0)
			{
				Buffs.Add("pneumonia_1");
			}
			if (step == "step_13" && choice == 1)
			{
				Buffs.Add("pneumonia_1");
				Buffs.Add("hospital_drugs_1", 5);
			}
			if (step == "step_13" && choice == 2)
			{
				Buffs.Add("pneumonia_1");
				// Each test uses its own roll, weighted by 10 and then 30 times luck; a counter of
				// 3 becomes 4 or 5.
				if (Random.Range(0, 100) - 10f * Streamer.GetStatProgress(Stat.Luck) < 50f)
				{
					Globals.Set("flu_complications", Globals.Get<int>("flu_complications") + 1);
				}
				else if (Random.Range(0, 100) - 30f * Streamer.GetStatProgress(Stat.Luck) < 100f)
				{
					Globals.Set("flu_complications", Globals.Get<int>("flu_complications") + 2);
				}
			}
			if (step == "flu_hospital3" && choice == 0)
			{
				Channel.SetStreamOffline(21, StreamOfflineType.Hospital);
				Streamer.Cash -= 250f;
				Globals.Set("flu_complications", 0);
				Buffs.Remove("flu_complications_debuff_1");
				Buffs.Remove("flu_complications_debuff_2");
				Buffs.Remove("flu_complications_debuff_3");
				Buffs.Remove("flu_complications_debuff_4");
			}
			if (step == "flu_complication3_cured" && choice == 0)
			{
				Streamer.Cash -= 600f;
				Globals.Set("flu_complications", 0);
				Buffs.Remove("flu_complications_debuff_1");
				Buffs.Remove("flu_complications_debuff_2");
				Buffs.Remove("flu_complications_debuff_3");
				Buffs.Remove("flu_complications_debuff_4");
			}
			if (step == "step_14" && choice == 0)
			{
				Buffs.Add("pneumonia_2");
			}
			if (step == "step_14" && choice == 1)
			{
				Buffs.Add("pneumonia_2");
				Buffs.Add("hospital_drugs_2", 7);
			}
			if (step == "step_14" && choice == 2)
			{
				Buffs.Add("pneumonia_2");
				// From level 4 this reaches 5, so the next start goes to step_15.
				Globals.Set("flu_complications", Globals.Get<int>("flu_complications") + 1);
			}
			if (step == "flu_hospital4" && choice == 0)
			{
				Streamer.Cash -= 500f;
				Channel.SetStreamOffline(30, StreamOfflineType.Hospital);
				Globals.Set("flu_complications", 0);
				Buffs.Remove("flu_complications_debuff_1");
				Buffs.Remove("flu_complications_debuff_2");
				Buffs.Remove("flu_complications_debuff_3");
				Buffs.Remove("flu_complications_debuff_4");
			}
			if (step == "flu_complication4_cured" && choice == 0)
			{
				Streamer.Cash -= 1000f;
				Globals.Set("flu_complications", 0);
				Buffs.Remove("flu_complications_debuff_1");
				Buffs.Remove("flu_complications_debuff_2");
				Buffs.Remove("flu_complications_debuff_3");
				Buffs.Remove("flu_complications_debuff_4");
			}
			if (step == "step_15" && choice == 0)
			{
				// Ends the run with a negative game-over reason.
				GameOver("dead", GameOverReasonType.Negative);
			}
		}
	}
}
