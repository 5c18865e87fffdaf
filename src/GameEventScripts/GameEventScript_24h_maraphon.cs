/*
 * Runs a multi-step endurance stream event that is only available after the planning event has set
 * its planned flag. Two meters, energy and interest, live in global variables that every method
 * here reads and writes. OnEventStarting seeds the meters, and the start choice picks how much
 * each meter decays per step. Each later step applies its choice's meter changes and then the
 * decay. A meter at zero or below redirects to a failure step, while getting past step_6 leads to
 * success, and OnEventComplete clears every event key.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_24h_maraphon : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Globals.IsSet("event_24h_maraphon_planned");
		}

		/// <summary>
		/// Supplies text parameters: the strategy key and both decay amounts, or, for the meter
		/// steps, each current meter paired with a fixed 100; any other step gets null.
		/// </summary>
		public override object[] GetFormatParams(string step)
		{
			if (step == "strategy_chosen")
			{
				return new object[]
				{
					Globals.Get("event_24h_maraphon_strategy_id"),
					Globals.Get<int>("event_24h_maraphon_energy_decay"),
					Globals.Get<int>("event_24h_maraphon_interest_decay")
				};
			}
			if (step == "start" || step == "step_1" || step == "step_2" || step == "step_3" || step == "step_4" || step == "step_5" || step == "step_6")
			{
				return new object[]
				{
					Globals.Get<int>("event_24h_maraphon_energy"),
					100,
					Globals.Get<int>("event_24h_maraphon_interest"),
					100
				};
			}
			return null;
		}

		/// <summary>
		/// Gates choices on skills, stats or perks bought in the planning event; any step and
		/// choice pair not listed is allowed.
		/// </summary>
		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				return (Streamer.GetSkill(Skill.StressResist).Total >= 50) ? CheckChoiceResult.Ok : CheckChoiceResult.Disable;
			}
			if (step == "step_2" && choice == 0)
			{
				// For example Technology 50 and Intelligence 16 give 5 + 8 = 13, which passes,
				// while 40 and 16 give 4 + 8 = 12, which does not.
				return (Streamer.GetSkill(Skill.Technology).Total / 10 + Streamer.GetStat(Stat.Intelligence).Total / 2 > 12) ? CheckChoiceResult.Ok : CheckChoiceResult.Disable;
			}
			if (step == "step_2" && choice == 2)
			{
				return (Streamer.GetSkill(Skill.Acting).Total >= 50) ? CheckChoiceResult.Ok : CheckChoiceResult.Disable;
			}
			if (step == "step_3" && choice == 2)
			{
				// Needs the trollton flag from the planning event's promise; step_5 choice 0
				// likewise needs the energy drink flag.
				return Globals.IsSet("event_24h_maraphon_trollton") ? CheckChoiceResult.Ok : CheckChoiceResult.Disable;
			}
			if (step == "step_4" && choice == 0)
			{
				return (Streamer.GetSkill(Skill.StressResist).Total >= 60) ? CheckChoiceResult.Ok : CheckChoiceResult.Disable;
			}
			if (step == "step_5" && choice == 0)
			{
				return Globals.IsSet("event_24h_maraphon_energy_drink") ? CheckChoiceResult.Ok : CheckChoiceResult.Disable;
			}
			return CheckChoiceResult.Ok;
		}

		/// <summary>
		/// Every run starts at 100 energy and 50 interest, overwriting any leftover values.
		/// </summary>
		public override void OnEventStarting()
		{
			Globals.Set("event_24h_maraphon_energy", 100);
			Globals.Set("event_24h_maraphon_interest", 50);
		}

		/// <summary>
		/// Each step block sets NextStep before the shared decay block below, which may override
		/// it; an unlisted choice changes no meter but still advances.
		/// </summary>
		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "start")
			{
				if (choice == 0)
				{
					Globals.Set("event_24h_maraphon_strategy_id", "event_24h_maraphon_strategy_standard");
					Globals.Set("event_24h_maraphon_energy_decay", 14);
					Globals.Set("event_24h_maraphon_interest_decay", 7);
				}
				if (choice == 1)
				{
					Globals.Set("event_24h_maraphon_strategy_id", "event_24h_maraphon_strategy_interest");
					Globals.Set("event_24h_maraphon_energy_decay", 17);
					Globals.Set("event_24h_maraphon_interest_decay", 6);
				}
				if (choice == 2)
				{
					Globals.Set("event_24h_maraphon_strategy_id", "event_24h_maraphon_strategy_energy");
					Globals.Set("event_24h_maraphon_energy_decay", 10);
					Globals.Set("event_24h_maraphon_interest_decay", 10);
				}
				NextStep = "strategy_chosen";
			}
			// strategy_chosen only advances and is not in the decay list, so showing the strategy
			// costs nothing.
			if (step == "strategy_chosen")
			{
				NextStep = "step_1";
			}
			if (step == "step_1")
			{
				if (choice == 0)
				{
					AddEnergy(5);
				}
				if (choice == 1)
				{
					AddEnergy(-5);
					AddInterest(5);
				}
				NextStep = "step_2";
			}
			if (step == "step_2")
			{
				if (choice == 0)
				{
					AddEnergy(5);
				}
				if (choice == 1)
				{
					AddEnergy(-5);
					AddInterest(-5);
				}
				if (choice == 2)
				{
					AddEnergy(-5);
					AddInterest(10);
				}
				if (choice == 3)
				{
					AddInterest(-10);
				}
				NextStep = "step_3";
			}
			if (step == "step_3")
			{
				if (choice == 0)
				{
					AddEnergy(15);
					AddInterest(-10);
				}
				if (choice == 1)
				{
					AddEnergy(-10);
					AddInterest(15);
				}
				if (choice == 2)
				{
					AddEnergy(10);
				}
				NextStep = "step_4";
			}
			if (step == "step_4")
			{
				if (choice == 0)
				{
					AddEnergy(10);
				}
				if (choice == 1)
				{
					AddEnergy(-10);
					AddInterest(10);
				}
				if (choice == 2)
				{
					AddEnergy(-20);
					AddInterest(20);
				}
				NextStep = "step_5";
			}
			if (step == "step_5")
			{
				if (choice == 0)
				{
					AddEnergy(25);
					AddInterest(-5);
				}
				if (choice == 1)
				{
					AddEnergy(-10);
					AddInterest(20);
				}
				NextStep = "step_6";
			}
			if (step == "step_6")
			{
				if (choice == 0)
				{
					AddEnergy(15);
					AddInterest(-5);
				}
				if (choice == 1)
				{
					AddEnergy(-10);
					AddInterest(25);
				}
				NextStep = "success";
			}
			// Decay runs after the step's own changes. With the standard strategy, start leaves
			// 100 - 14 = 86 energy and 50 - 7 = 43 interest; choice 1 at step_1 then gives 86 - 5
			// - 14 = 67 and 43 + 5 - 7 = 41.
			if (step == "start" || step == "step_1" || step == "step_2" || step == "step_3" || step == "step_4" || step == "step_5" || step == "step_6")
			{
				if (AddEnergy(-Globals.Get<int>("event_24h_maraphon_energy_decay")) <= 0)
				{
					NextStep = "asleep";
				}
				// Checked after energy, so when both meters reach zero on one step the player
				// lands on lost_interest; either check also replaces the success set by step_6.
				if (AddInterest(-Globals.Get<int>("event_24h_maraphon_interest_decay")) <= 0)
				{
					NextStep = "lost_interest";
				}
			}
			if (step == "asleep")
			{
				Buffs.Add("maraphon_24h_asleep_check", 7);
				Buffs.Add("maraphon_24h_asleep", 7);
			}
			if (step == "lost_interest")
			{
				Buffs.Add("maraphon_24h_lost_interest_check", 7);
				Buffs.Add("maraphon_24h_lost_interest", 5);
			}
			if (step == "success")
			{
				// This key lacks the event prefix, so OnEventComplete leaves it set.
				Globals.Set("maraphon_24h_success", 1);
				Buffs.Add("maraphon_24h_success", 14);
				Buffs.Add("maraphon_24h_success_check", 7);
			}
		}

		public override void OnEventComplete()
		{
			Globals.Clear("event_24h_maraphon_planned");
			Globals.Clear("event_24h_maraphon_trollton");
			Globals.Clear("event_24h_maraphon_energy_drink");
			Globals.Clear("event_24h_maraphon_strategy_id");
			Globals.Clear("event_24h_maraphon_interest_decay");
			Globals.Clear("event_24h_maraphon_energy_decay");
			Globals.Clear("event_24h_maraphon_energy");
			Globals.Clear("event_24h_maraphon_interest");
		}

		/// <summary>
		/// Adds a signed delta to the stored meter without clamping and returns the new value for
		/// the zero checks; AddInterest works the same way.
		/// </summary>
		private int AddEnergy(int value)
		{
			Globals.Set("event_24h_maraphon_energy", Globals.Get<int>("event_24h_maraphon_energy") + value);
			return Globals.Get<int>("event_24h_maraphon_energy");
		}

		private int AddInterest(int value)
		{
			Globals.Set("event_24h_maraphon_interest", Globals.Get<int>("event_24h_maraphon_interest") + value);
			return Globals.Get<int>("event_24h_maraphon_interest");
		}
	}
}
