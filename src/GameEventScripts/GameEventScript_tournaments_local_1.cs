/*
 * Runs a local tournament around a temporary energy pool. OnEventStarting sets the pool to 100,
 * GetFormatParams shows it against 100 on the hub steps, CheckChoice disables choices that the
 * pool, cash or StressResist cannot cover, and OnEventComplete clears it. OnChoiceMade spends or
 * restores energy through AddEnergy. It then rolls a random integer against a score built from
 * genre star progress, stats and the tourney level to pick success or fail steps. Result steps pay
 * cash and tourney_local_points, and the closing steps raise tournaments_local_1 so the conditions
 * stop matching.
 */
using System;


namespace GameEventScripts
{
	public class GameEventScript_tournaments_local_1 : StreamGame.GameEvents.GameEventScript
	{
		public GameEventScript_tournaments_local_1()
		{
		}
		public override bool CheckConditions()
		{
			return DayFromStart >= 10 && StreamerActions.GetLevel("participate_tourney_local") > 3 && Globals.Get<int>("tournaments_local_1") == 0 && Buffs.GetDuration("participate_tourney_exhaust") < 2;
		}
		public override StreamGame.GameEvents.CheckChoiceResult CheckChoice(string step, int choice)
		{
			// Every rule returns Disable, so their order does not matter.
			if (step == "step_13" && choice == 2 && Streamer.GetSkillProgress(StreamGame.Base.Skill.StressResist) < 0.35f)
			{
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			if (step == "step_14" && choice == 0 && Globals.Get<int>("tournaments_local_energy") < 11)
			{
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			// Choices 0 to 2 of step_15 need 30 energy. Choice 3, which costs 15 below, is not
			// gated here.
			if (step == "step_15" && (choice == 0 || choice == 1 || choice == 2) && Globals.Get<int>("tournaments_local_energy") < 30)
			{
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			if (step == "step_14" && choice == 1 && Streamer.Cash < 5f)
			{
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			return StreamGame.GameEvents.CheckChoiceResult.Ok;
		}
		public override object[] GetFormatParams(string step)
		{
			if (step == "step_11" || step == "step_12" || step == "step_13" || step == "step_14" || step == "step_15")
			{
				return new object[]
				{
					Globals.Get<int>("tournaments_local_energy"),
					100
				};
			}
			return null;
		}
		public override void OnEventStarting()
		{
			Globals.Set("tournaments_local_energy", 100);
		}
		public override void OnChoiceMade(string step, int choice)
		{
			// This check sees the energy left after earlier choices, because this choice's cost is
			// taken further down. Any later branch in this call that sets NextStep replaces
			// energy_fail, so energy_fail stands only for choices with no roll, such as the
			// step_14 choices or step_13 choice 2.
			if ((step == "step_11" || step == "step_12" || step == "step_13" || step == "step_14" || step == "step_15") && Globals.Get<int>("tournaments_local_energy") < 0)
			{
				base.NextStep = "energy_fail";
			}
			// Example: star progress 0.4, Reflexes 0.5, Intelligence 0.5, Luck 0.2 and level 4
			// give 10 + 10 + 7.5 + 2 + 4 = 33.5. Step_11 choice 2 rolls 0 to 39 and succeeds on 0
			// to 33, which is 34 of 40 rolls. With the 1.5 multiplier the score is 50.25, which
			// beats every roll there.
			float num = 25f * Genres.CurrentGenreStarProgress + 20f * Streamer.GetStatProgress(StreamGame.Base.Stat.Reflexes) + 15f * Streamer.GetStatProgress(StreamGame.Base.Stat.Intelligence) + 10f * Streamer.GetStatProgress(StreamGame.Base.Stat.Luck) + StreamerActions.GetLevel("participate_tourney_local");
			if (step == "step_130_fail" || step == "step_131_fail" || step == "step_150_success" || step == "step_151_fail" || step == "step_151_success" || step == "step_152_fail" || step == "step_152_success" || step == "step_153_fail" || step == "step_153_success" || step == "energy_fail")
			{
				Globals.Set("tournaments_local_1", Globals.Get<int>("tournaments_local_1") + 1);
			}
			if (step == "energy_fail")
			{
				// This 7-duration buff also blocks this event and minigame_7 while its duration
				// stays at 2 or more.
				Buffs.Add("participate_tourney_exhaust", 7);
			}
			if (step == "step_11" && choice == 0)
			{
				this.AddEnergy(-20);
				if (UnityEngine.Random.Range(0, 40) < num + 30f * Streamer.GetSkillProgress(StreamGame.Base.Skill.Acting))
				{
					base.NextStep = "step_110_success";
				}
				else
				{
					base.NextStep = "step_110_fail";
				}
			}
			if (step == "step_11" && choice == 1)
			{
				this.AddEnergy(-30);
				if (UnityEngine.Random.Range(0, 40) < num * 1.5f)
				{
					base.NextStep = "step_111_success";
				}
				else
				{
					base.NextStep = "step_111_fail";
				}
			}
			if (step == "step_11" && choice == 2)
			{
				this.AddEnergy(-15);
				if (UnityEngine.Random.Range(0, 40) < num)
				{
					base.NextStep = "step_112_success";
				}
				else
				{
					base.NextStep = "step_112_fail";
				}
			}
			if (step == "step_12" && choice == 0)
			{
				this.AddEnergy(-30);
				// Later hubs roll wider ranges (0 to 49, 0 to 59, 0 to 69), so the same score
				// gives lower odds. For example, 33.5 wins 34 of 60 rolls at step_13 before the
				// Commentary bonus.
				if (UnityEngine.Random.Range(0, 50) < num * 1.5f)
				{
					base.NextStep = "step_120_success";
				}
				else
				{
					base.NextStep = "step_120_fail";
				}
			}
			if (step == "step_12" && choice == 1)
			{
				this.AddEnergy(-20);
				if (UnityEngine.Random.Range(0, 50) < num)
				{
					base.NextStep = "step_121_success";
				}
				else
				{
					base.NextStep = "step_121_fail";
				}
			}
			if (step == "step_12" && choice == 2)
			{
				this.AddEnergy(-20);
				if (UnityEngine.Random.Range(0, 50) < num + 30f * Streamer.GetSkillProgress(StreamGame.Base.Skill.Preparation))
				{
					base.NextStep = "step_122_success";
				}
				else
				{
					base.NextStep = "step_122_fail";
				}
			}
			if (step == "step_13" && choice == 0)
			{
				this.AddEnergy(-35);
				if (UnityEngine.Random.Range(0, 60) < num + 30f * Streamer.GetSkillProgress(StreamGame.Base.Skill.Commentary))
				{
					base.NextStep = "step_130_success";
				}
				else
				{
					base.NextStep = "step_130_fail";
				}
			}
			if (step == "step_13" && choice == 1)
			{
				this.AddEnergy(-25);
				if (UnityEngine.Random.Range(0, 60) < num * 1.5f)
				{
					base.NextStep = "step_131_success";
				}
				else
				{
					base.NextStep = "step_131_fail";
				}
			}
			if (step == "step_13" && choice == 2)
			{
				this.AddEnergy(-25);
			}
			if (step == "step_14" && choice == 0)
			{
				this.AddEnergy(-10);
			}
			if (step == "step_14" && choice == 1)
			{
				// CheckChoice disables this choice below 5 cash. The choice trades 5 cash for 20
				// energy.
				Streamer.Cash -= 5f;
				this.AddEnergy(20);
			}
			if (step == "step_14" && choice == 2)
			{
				this.AddEnergy(10);
			}
			if ((step == "step_150_success" || step == "step_151_success" || step == "step_152_success" || step == "step_153_success") && choice == 0)
			{
				// A win pays 75 cash and 10 points and sets tourney_local_won. The step_151 to
				// step_153 fails pay 50 and 8, and the step_130 and step_131 fails pay 25 and 6.
				Streamer.Cash += 75f;
				Globals.Set("tourney_local_won", 1);
				Globals.Set("tourney_local_points", Globals.Get<int>("tourney_local_points") + 10);
			}
			if ((step == "step_151_fail" || step == "step_152_fail" || step == "step_153_fail") && choice == 0)
			{
				Streamer.Cash += 50f;
				Globals.Set("tourney_local_points", Globals.Get<int>("tourney_local_points") + 8);
			}
			if ((step == "step_130_fail" || step == "step_131_fail") && choice == 0)
			{
				Streamer.Cash += 25f;
				Globals.Set("tourney_local_points", Globals.Get<int>("tourney_local_points") + 6);
			}
			if (step == "step_15" && choice == 1)
			{
				if (UnityEngine.Random.Range(0, 70) < num * 1.5f)
				{
					base.NextStep = "step_151_success";
				}
				else
				{
					base.NextStep = "step_151_fail";
				}
			}
			if (step == "step_15" && choice == 2)
			{
				if (UnityEngine.Random.Range(0, 70) < num + 10f * Streamer.GetSkillProgress(StreamGame.Base.Skill.Commentary))
				{
					base.NextStep = "step_152_success";
				}
				else
				{
					base.NextStep = "step_152_fail";
				}
			}
			if (step == "step_15" && choice == 3)
			{
				this.AddEnergy(-15);
				if (UnityEngine.Random.Range(0, 70) < num)
				{
					base.NextStep = "step_153_success";
				}
				else
				{
					base.NextStep = "step_153_fail";
				}
			}
		}
		public override void OnEventComplete()
		{
			Globals.Clear("tournaments_local_energy");
		}
		private int AddEnergy(int value)
		{
			// Energy is not clamped, so a restore can push it past 100 and a cost can take it
			// below 0. Callers here ignore the returned value.
			Globals.Set("tournaments_local_energy", Globals.Get<int>("tournaments_local_energy") + value);
			return Globals.Get<int>("tournaments_local_energy");
		}
	}
}
