/*
 * When this buff is added, it moves 5% of each non-troll psychotype's followers over to trolls in
 * one step; for example, 200 Noob followers lose 10 and trolls gain them.
 */
using StreamGame.Base;
using StreamGame.Buffs;
using System.Linq;
using StreamGame.Util;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
	public class BuffScript_trollgasm : BuffScript {
		public override void OnAdded() {
			float add = 0f;
			foreach (var psych in EnumHelper<Psychotype>.All.Where(p => p != Psychotype.Troll)) {
				var f = Channel.GetFollowersByPsychotype(psych) * 0.05f;
				add += f;
				Channel.AddFollowersByPsychotype(psych, -f);
			}

			Channel.AddFollowersByPsychotype(Psychotype.Troll, add);
		}
	}
}
