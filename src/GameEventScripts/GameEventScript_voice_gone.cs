/*
 * This seasonal illness event is the entry point for the cold and flu complication chains. Its
 * choices can increment "cold_complications" and "flu_complications", which the complication
 * events read, and it will not trigger while either counter is non-zero. On start, one
 * luck-adjusted roll picks voice loss, a cold, a flu, or step_4; step_4 is possible only while
 * "worm_phase" is 0. Choice 1 at step_4 raises worm_phase, which removes step_4 from later starts.
 * CheckChoice greys out paid options below their price.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;
using UnityEngine.Events;
namespace GameEventScripts
{
	public class GameEventScript_voice_gone : StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			// The event is eligible in October and November of any year and in March and April
			// outside 2012, when a luck-adjusted roll clears the bar and no complication is
			// pending. Example with luck progress 0: the roll must exceed 20, so 21 to 99 pass.
			// Because && short-circuits, the roll is only drawn in an eligible month.
			return (Date.Month == 10 || Date.Month == 11 || (Date.Month == 3 && Date.Year != 2012) || (Date.Month == 4 && Date.Year != 2012)) && Random.Range(0, 100) > 20f + 75f * Streamer.GetStatProgress(Stat.Luck) && Globals.Get<int>("cold_complications") == 0 && Globals.Get<int>("flu_complications") == 0;
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			// The thresholds 50, 75 and 100 equal the deductions in step_voice_cured,
			// step_cold_cured and step_flu_cured. The choice-3 thresholds of 25 and 50 equal what
			// those choices subtract themselves.
			if (step == "step_1" && choice == 0 && Streamer.Cash < 50f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_2" && choice == 0 && Streamer.Cash < 75f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_2" && choice == 3 && Streamer.Cash < 25f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_3" && choice == 0 && Streamer.Cash < 100f)
			{
				return CheckChoiceResult.Disable;
			}
			if (step == "step_3" && choice == 3 && Streamer.Cash < 50f)
			{
				return CheckChoiceResult.Disable;
			}
			return CheckChoiceResult.Ok;
		}

		public override void OnEventStarting()
		{
			// One roll is drawn and reused for every comparison, unlike OnChoiceMade, which draws
			// again for each test. Example with worm_phase 0 and luck progress 1: num 45 gives 40,
			// which is above 20 but within 50, so step_2 is chosen.
			int num = Random.Range(0, 100);
			// When worm_phase is 1 or more, the bands are 25, 66 and 100, with no step_4. A
			// negative worm_phase matches neither branch and leaves NextStep unchanged.
			if (Globals.Get<int>("worm_phase") >= 1)
			{
				if (num - 5f * Streamer.GetStatProgress(Stat.Luck) <= 25f)
				{
					NextStep = "step_1";
					return;
				}
				if (num - 5f * Streamer.GetStatProgress(Stat.Luck) <= 66f)
				{
					NextStep = "step_2";
					return;
				}
				if (num - 5f * Streamer.GetStatProgress(Stat.Luck) <= 100f)
				{
					NextStep = "step_3";
				}
			}
			else if (Globals.Get<int>("worm_phase") == 0)
			{
				if (num - 5f * Streamer.GetStatProgress(Stat.Luck) <= 20f)
				{
					NextStep = "step_1";
				}
				else if (num - 5f * Streamer.GetStatProgress(Stat.Luck) <= 50f)
				{
					NextStep = "step_2";
				}
				else if (num - 5f * Streamer.GetStatProgress(Stat.Luck) <= 70f)
				{
					NextStep = "step_3";
				}
				else if (num - 5f * Streamer.GetStatProgress(Stat.Luck) <= 100f)
				{
					NextStep = "step_4";
				}
			}
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 1)
			{
				Buffs.Add("voice_gone_debuff", 7);
			}
			if (step == "step_1" && choice == 2)
			{
				Channel.SetStreamOffline(2, StreamOfflineType.Ill);
			}
			if (step == "step_voice_cured" && choice == 0)
			{
				Streamer.Cash -= 50f;
			}
			if (step == "step_2" && choice == 1)
			{
				Buffs.Add("cold_debuff", 10);
				// Streaming through the cold escalates it when the roll minus luck exceeds 40,
				// while resting offline at choice 2 needs over 60, so resting lowers the chance of
				// starting the cold chain.
				if (Random.Range(0, 100) - 10f * Streamer.GetStatProgress(Stat.Luck) > 40f)
				{
					Globals.Set("cold_complications", Globals.Get<int>("cold_complications") + 1);
				}
			}
			if (step == "step_2" && choice == 2)
			{
				Channel.SetStreamOffline(4, StreamOfflineType.Ill);
				if (Random.Range(0, 100) - 10f * Streamer.GetStatProgress(Stat.Luck) > 60f)
				{
					Globals.Set("cold_complications", Globals.Get<int>("cold_complications") + 1);
				}
			}
			if (step == "step_2" && choice == 3)
			{
				Channel.SetStreamOffline(2, StreamOfflineType.Ill);
				Streamer.Cash -= 25f;
			}
			if (step == "step_cold_cured" && choice == 0)
			{
				Streamer.Cash -= 75f;
			}
			if (step == "step_3" && choice == 1)
			{
				Buffs.Add("flu_debuff", 10);
				// For flu the bars are 30 when streaming through and 50 when resting at choice 2.
				if (Random.Range(0, 100) - 10f * Streamer.GetStatProgress(Stat.Luck) > 30f)
				{
					Globals.Set("flu_complications", Globals.Get<int>("flu_complications") + 1);
				}
			}
			if (step == "step_3" && choice == 2)
			{
				Channel.SetStreamOffline(6, StreamOfflineType.Ill);
				if (Random.Range(0, 100) - 10f * Streamer.GetStatProgress(Stat.Luck) > 50f)
				{
					Globals.Set("flu_complications", Globals.Get<int>("flu_complications") + 1);
				}
			}
			if (step == "step_3" && choice == 3)
			{
				Channel.SetStreamOffline(3, StreamOfflineType.Ill);
				Streamer.Cash -= 50f;
			}
			if (step == "step_flu_cured" && choice == 0)
			{
				Streamer.Cash -= 100f;
			}
			if (step == "step_worm_cured" && choice == 0)
			{
				Buffs.Add("worm_cured_debuff", 4);
			}
			if (step == "step_4" && choice == 1)
			{
				// This moves worm_phase off 0, so later starts use the three-step table.
				Globals.Set("worm_phase", Globals.Get<int>("worm_phase") + 1);
			}
		}
	}
}
