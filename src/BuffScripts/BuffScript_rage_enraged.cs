/*
 * On being added, this buff shifts the current week's scores for four psychotypes and starts a
 * 7-day rage_check buff; every following day it moves 2% of each non-troll follower group over to
 * trolls.
 */
using UnityEngine;
using StreamGame.Base;
using StreamGame.Buffs;
using System.Linq;
using StreamGame.Util;

// ReSharper disable once CheckNamespace
namespace BuffScripts {
	public class BuffScript_rage_enraged : BuffScript {
		public BuffScript_rage_enraged() { }
		public override void OnNextDay() {
			float add = 0f;
			foreach (var psych in EnumHelper<Psychotype>.All.Where(p => p != Psychotype.Troll)) {
				// With 1000 Gamer followers, 20 move; because the sum taken is added to Troll
				// afterward, total followers stay the same.
				var f = Channel.GetFollowersByPsychotype(psych) * 0.02f;
				add += f;
				Channel.AddFollowersByPsychotype(psych, -f);
			}
			Channel.AddFollowersByPsychotype(Psychotype.Troll, add);
		}
		public override void OnAdded() {
			StreamSchedule.AddCurrentWeekScore(Psychotype.Gamer, -0.75f);
			StreamSchedule.AddCurrentWeekScore(Psychotype.ShowLover, 1f);
			StreamSchedule.AddCurrentWeekScore(Psychotype.Troll, 1f);
			StreamSchedule.AddCurrentWeekScore(Psychotype.Noob, -0.5f);
			Buffs.Add("rage_check", 7);
		}
	}
}
