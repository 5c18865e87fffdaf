/*
 * This advice event can run up to six times: it needs all three advice actions above level 4 after
 * day 10, and its counter, raised once per completed run, must be below 6. Each run opens on one
 * of six random steps, and the step on which choice 0 is taken decides whether a 4-day good,
 * normal or bad advice buff is added.
 */
using UnityEngine;
using StreamGame.GameEvents;
using StreamGame.Buffs;
// ReSharper disable once CheckNamespace
namespace GameEventScripts {
	public class GameEventScript_give_advice_1 : GameEventScript {
		public GameEventScript_give_advice_1() { }
		public override bool CheckConditions() {
			return DayFromStart >= 10 && StreamerActions.GetLevel("help_viewers_with_advice") > 4 && StreamerActions.GetLevel("help_viewers_with_advice_2") > 4 && StreamerActions.GetLevel("help_viewers_with_advice_3") > 4 && Globals.Get<int>("give_advice_1") < 6;
		}
		public override void OnEventStarting() {
			string[] steps = {"step_1", "step_2", "step_3", "step_4", "step_5", "step_6" };
		 	// The integer range 0 to 5 indexes the array, so each of the six opening steps is
		 	// equally likely.
		 	NextStep = steps[Random.Range(0, steps.Length)];
		}
		public override void OnChoiceMade(string step, int choice ) {
			// Only choice 0 on these listed steps adds a buff; other choices, and steps in none of
			// the three lists, add nothing.
			if(step == "step_11" || step == "step_22" || step == "step_20" || step == "step_33" || step == "step_40" || step == "step_42" || step == "step_55" || step == "step_64") {
				if(choice == 0) {
					Buffs.Add("good_advice", 4);
				}
			}
			if(step == "step_13" || step == "step_14" || step == "step_15" || step == "step_34" || step == "step_30" || step == "step_32" || step == "step_51" || step == "step_53" || step == "step_54" || step == "step_63" || step == "step_60" || step == "step_62") {
				if(choice == 0) {
					Buffs.Add("normal_advice", 4);
				}
			}
			if(step == "step_10" || step == "step_12" || step == "step_21" || step == "step_23" || step == "step_24" || step == "step_25" || step == "step_31" || step == "step_35" || step == "step_41" || step == "step_43" || step == "step_44" || step == "step_45" || step == "step_50" || step == "step_52" || step == "step_61" || step == "step_65") {
				if(choice == 0) {
					Buffs.Add("bad_advice", 4);
				}
			}
		}
		/// <summary>
		/// The counter rises once per completed run, whatever advice was given; the sixth
		/// completion makes CheckConditions false.
		/// </summary>
		public override void OnEventComplete() {
			Globals.Set("give_advice_1", Globals.Get<int>("give_advice_1") + 1);
		}
	}
}
