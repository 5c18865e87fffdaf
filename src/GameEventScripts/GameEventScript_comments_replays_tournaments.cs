/*
 * An interview event in which the interview_1 to interview_3 choices each add one point and
 * interview_4 branches on the total. CheckChoice disables the point-giving choice 1 at interview_1
 * when micro technology is below 3, and at interview_2 when Commentary is below 50.
 */
using StreamGame.GameEvents;
using StreamGame.Buffs;
using StreamGame.Base;
using StreamGame.Items;
// ReSharper disable once CheckNamespace
namespace GameEventScripts {
	public class GameEventScript_comments_replays_tournaments : GameEventScript {
		public GameEventScript_comments_replays_tournaments() { }
		public override bool CheckConditions() {
			return DayFromStart >= 10 && StreamerActions.GetLevel("comment_replays") >= 8 && StreamerActions.GetLevel("comment_viewers") >= 8 && Globals.Get<int>("comments_replays_tournaments") == 0 && Buffs.GetDuration("voice_gone_debuff") < 0 && Inventory.GetItemInSlot(EquipmentSlotType.Microphone) != null;
		}
		public override CheckChoiceResult CheckChoice(string step, int choice) {
			if (step == "interview_1" && choice ==1 && Technologies.GetLevel("micro") < 3) {
				return CheckChoiceResult.Disable;
			}
			if (step == "interview_2" && choice == 1 && Streamer.GetSkill(Skill.Commentary).Total < 50) {
				return CheckChoiceResult.Disable;
			}
			return CheckChoiceResult.Ok;
		}
		public override void OnChoiceMade(string step, int choice) {
			if(step == "interview_1" && choice == 1) {
				Globals.Set("comment_interview_1_points", Globals.Get<int>("comment_interview_1_points") + 1);
			}
			if (step == "interview_2" && choice == 1) {
				Globals.Set("comment_interview_1_points", Globals.Get<int>("comment_interview_1_points") + 1);
			}
			if (step == "interview_3" && choice == 0) {
				Globals.Set("comment_interview_1_points", Globals.Get<int>("comment_interview_1_points") + 1);
			}
			if (step == "interview_4" && choice == 0) {
				// Needs at least 2 of the 3 possible points; one point leads to interview_fail.
				if (Globals.Get<int>("comment_interview_1_points") > 1) {
					NextStep = "interview_success";
				} else {
					NextStep = "interview_fail";
				}
			}
			if(step == "interview_success" && choice == 0) {
				// Raising the counter to 1 makes CheckConditions false, so a successful interview
				// is not offered again.
				Globals.Set("comments_replays_tournaments", Globals.Get<int>("comments_replays_tournaments") + 1);
			}
			if(step == "interview_fail" && choice == 0) {
				// Failure clears the points but leaves the counter at 0, so the event can come
				// back and scoring restarts from zero.
				Globals.Set("comment_interview_1_points", 0);
			}
		}
	}
}
