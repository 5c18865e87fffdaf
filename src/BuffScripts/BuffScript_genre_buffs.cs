/*
 * While this buff is active it adds 15 cash every day through AddCash instead of writing Cash
 * directly.
 */
using UnityEngine;
using StreamGame.Base;
using StreamGame.Buffs;
using StreamGame.Items;
// ReSharper disable once CheckNamespace
namespace BuffScripts {
	public class BuffScript_genre_buffs : BuffScript {
		public BuffScript_genre_buffs() { }
		public override void OnNextDay() {
			Streamer.AddCash(15);

		}
	}
}
