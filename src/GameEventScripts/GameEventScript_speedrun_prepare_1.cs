/*
 * Walks the player through randomly chosen topic steps until a choice budget runs out, then picks
 * a good, normal or bad ending from the points earned. OnEventStarting seeds both temporary
 * globals, OnChoiceMade spends choices, adds points and sets NextStep, and OnEventComplete clears
 * them. The rules in OnChoiceMade run in order, and a later NextStep assignment replaces an
 * earlier one, so once the budget is spent the ending checks at the bottom decide. The ending step
 * turns the points into the lasting speedrun_preparation global.
 */
using System;
using System.Linq;


namespace GameEventScripts
{
	public class GameEventScript_speedrun_prepare_1 : StreamGame.GameEvents.GameEventScript
	{
		public GameEventScript_speedrun_prepare_1()
		{
		}
		public override bool CheckConditions()
		{
			// Enumerable.Range(1, 10) yields 1 to 10, so the event needs at least one of
			// speedrun_prepare_buff_1 to speedrun_prepare_buff_10 with a duration of zero or more.
			bool hasBuff = Enumerable.Range(1, 10).Any(i => Buffs.GetDuration("speedrun_prepare_buff_" + i) >= 0);
			return DayFromStart >= 10 && StreamerActions.GetLevel("speedrun_preparation") > 5 && Globals.Get<int>("speedrun_prepare_1") == 0 && hasBuff;
		}
		public override void OnEventStarting()
		{
			// A budget of 4 allows two full-cost substeps (2 each), four reduced-cost ones (1
			// each) or a mix such as 2 + 1 + 1.
			Globals.Set("speedrun_prepare_choices", 4);
			Globals.Set("speedrun_prepare_points", 0);
		}
		public override void OnChoiceMade(string step, int choice)
		{
			// Each list after the first leaves out the topic whose substeps use it, so the next
			// pick never repeats the topic just finished. Topics visited before that can come up
			// again.
			var startSteps1 = new string[5] { "step_11", "step_12", "step_13", "step_14", "step_15" };
			var startSteps2 = new string[4] { "step_12", "step_13", "step_14", "step_15" };
			var startSteps3 = new string[4] { "step_11", "step_13", "step_14", "step_15" };
			var startSteps4 = new string[4] { "step_11", "step_12", "step_14", "step_15" };
			var startSteps5 = new string[4] { "step_11", "step_12", "step_13", "step_15" };
			var startSteps6 = new string[4] { "step_11", "step_12", "step_13", "step_14" };
			// The budget is cut before the routing checks below, so they see what is left after
			// this step. The cut applies whatever choice was made, while points below need choice
			// 0.
			if (step == "step_110" || step == "step_111" || step == "step_112" || step == "step_120" || step == "step_121" || step == "step_122" || step == "step_130" || step == "step_131" || step == "step_132" || step == "step_140" || step == "step_141" || step == "step_142" || step == "step_150" || step == "step_151" || step == "step_152")
			{
				Globals.Set("speedrun_prepare_choices", Globals.Get<int>("speedrun_prepare_choices") - 2);
			}
			if (step == "step_113" || step == "step_143_fail" || step == "step_143_success" || step == "step_153_fail" || step == "step_153_success")
			{
				Globals.Set("speedrun_prepare_choices", Globals.Get<int>("speedrun_prepare_choices") - 1);
			}
			if (step == "step_14" && choice == 3)
			{
				// The int overload of UnityEngine.Random.Range returns 10 to 39. With Luck 0.5 the
				// bound is 25, so rolls 10 to 24 succeed, 15 of 30 or 50%. Luck 0.2 (bound 10)
				// never succeeds and Luck 0.8 (bound 40) always does.
				if (UnityEngine.Random.Range(10, 40) < 50f * Streamer.GetStatProgress(StreamGame.Base.Stat.Luck))
				{
					base.NextStep = "step_143_success";
				}
				else
				{
					base.NextStep = "step_143_fail";
				}
			}
			if (step == "step_15" && choice == 3)
			{
				if (UnityEngine.Random.Range(10, 40) < 50f * Streamer.GetStatProgress(StreamGame.Base.Stat.Luck))
				{
					base.NextStep = "step_153_success";
				}
				else
				{
					base.NextStep = "step_153_fail";
				}
			}
			if (step == "step_1")
			{
				base.NextStep = startSteps1[UnityEngine.Random.Range(0, startSteps1.Length)];
			}
			// These topic picks happen only while budget is left. At zero they are skipped and an
			// ending step is chosen further down.
			if ((step == "step_110" || step == "step_111" || step == "step_112" || step == "step_113") && Globals.Get<int>("speedrun_prepare_choices") > 0)
			{
				base.NextStep = startSteps2[UnityEngine.Random.Range(0, startSteps2.Length)];
			}
			if ((step == "step_120" || step == "step_121" || step == "step_122") && Globals.Get<int>("speedrun_prepare_choices") > 0)
			{
				base.NextStep = startSteps3[UnityEngine.Random.Range(0, startSteps3.Length)];
			}
			if ((step == "step_130" || step == "step_131" || step == "step_132") && Globals.Get<int>("speedrun_prepare_choices") > 0)
			{
				base.NextStep = startSteps4[UnityEngine.Random.Range(0, startSteps4.Length)];
			}
			if ((step == "step_140" || step == "step_141" || step == "step_142" || step == "step_143_fail" || step == "step_143_success") && Globals.Get<int>("speedrun_prepare_choices") > 0)
			{
				base.NextStep = startSteps5[UnityEngine.Random.Range(0, startSteps5.Length)];
			}
			if ((step == "step_150" || step == "step_151" || step == "step_152" || step == "step_153_fail" || step == "step_153_success") && Globals.Get<int>("speedrun_prepare_choices") > 0)
			{
				base.NextStep = startSteps6[UnityEngine.Random.Range(0, startSteps6.Length)];
			}
			// Points are added only for choice 0, and they are added before the ending thresholds
			// are tested, so the last substep's points count.
			if (step == "step_110" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 10);
			}
			if (step == "step_111" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 4);
			}
			if (step == "step_112" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 4);
			}
			if (step == "step_120" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 7);
			}
			if (step == "step_121" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 10);
			}
			if (step == "step_122" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 5);
			}
			if (step == "step_130" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 4);
			}
			if (step == "step_131" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 4);
			}
			if (step == "step_132" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 10);
			}
			if (step == "step_140" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 8);
			}
			if (step == "step_141" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 4);
			}
			if (step == "step_142" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 6);
			}
			if (step == "step_143_fail" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 3);
			}
			if (step == "step_143_success" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 10);
			}
			if (step == "step_150" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 10);
			}
			if (step == "step_151" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 4);
			}
			if (step == "step_152" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 5);
			}
			if (step == "step_153_fail" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 3);
			}
			if (step == "step_153_success" && choice == 0)
			{
				Globals.Set("speedrun_prepare_points", Globals.Get<int>("speedrun_prepare_points") + 10);
			}
			// The flag limits the ending checks to substeps, so step_1, the topic hubs and the
			// ending steps themselves are never redirected.
			bool flag = step == "step_110" || step == "step_111" || step == "step_112" || step == "step_120" || step == "step_121" || step == "step_122" || step == "step_130" || step == "step_131" || step == "step_132" || step == "step_140" || step == "step_141" || step == "step_142" || step == "step_150" || step == "step_151" || step == "step_152" || step == "step_113" || step == "step_143_fail" || step == "step_143_success" || step == "step_153_fail" || step == "step_153_success";
			// Example: step_110 choice 0 (+10, budget 4 to 2) then step_121 choice 0 (+10, budget
			// 2 to 0) gives 20 points and step_good. A total of 8 gives step_normal (range 6 to
			// 11), and 5 gives step_bad.
			if (Globals.Get<int>("speedrun_prepare_choices") <= 0 && Globals.Get<int>("speedrun_prepare_points") >= 12 && flag)
			{
				base.NextStep = "step_good";
			}
			if (Globals.Get<int>("speedrun_prepare_choices") <= 0 && Globals.Get<int>("speedrun_prepare_points") < 12 && Globals.Get<int>("speedrun_prepare_points") >= 6 && flag)
			{
				base.NextStep = "step_normal";
			}
			if (Globals.Get<int>("speedrun_prepare_choices") <= 0 && Globals.Get<int>("speedrun_prepare_points") < 6 && flag)
			{
				base.NextStep = "step_bad";
			}
			if (step == "step_good" && choice == 0)
			{
				// The endings multiply points by 30, 25 or 20 and add the integer product to the
				// float global. For example, 20 points at step_good add 600, and 8 points at
				// step_normal add 200.
				Globals.Set("speedrun_preparation", Globals.Get<float>("speedrun_preparation") + (Globals.Get<int>("speedrun_prepare_points") * 30));
			}
			if (step == "step_normal" && choice == 0)
			{
				Globals.Set("speedrun_preparation", Globals.Get<float>("speedrun_preparation") + (Globals.Get<int>("speedrun_prepare_points") * 25));
			}
			if (step == "step_bad" && choice == 0)
			{
				Globals.Set("speedrun_preparation", Globals.Get<float>("speedrun_preparation") + (Globals.Get<int>("speedrun_prepare_points") * 20));
			}
		}
		public override void OnEventComplete()
		{
			// Only speedrun_preparation keeps a change after this, and OnEventStarting seeds these
			// two again the next time the event runs.
			Globals.Clear("speedrun_prepare_choices");
			Globals.Clear("speedrun_prepare_points");
		}
	}
}
