/*
 * Runs a pick-seven-items game once astrology_1 is 1. Each pick from item_list is appended to a
 * global list and echoed through item_picked. Picks already made are hidden, so no item repeats.
 * After the seventh pick the summed item scores choose winner or loser. Each outcome moves
 * astrology_1 off 1 and adds a dream buff.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_astrology_adventure : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Globals.Get<int>("astrology_1") == 1;
		}

		public override void OnEventStarting()
		{
			// Every other method reads this list from Globals, so it must exist before the first
			// pick.
			Globals.Set("astrology_picked_items", new List<int>());
		}

		public override CheckChoiceResult CheckChoice(string step, int choice)
		{
			if (step == "item_list" && Globals.Get<List<int>>("astrology_picked_items").Contains(choice))
			{
				return CheckChoiceResult.Hide;
			}
			return CheckChoiceResult.Ok;
		}

		public override object[] GetFormatParams(string step)
		{
			if (step == "item_picked")
			{
				string[] array = new string[]
				{
					"astrology_adventure_item_1",
					"astrology_adventure_item_2",
					"astrology_adventure_item_3",
					"astrology_adventure_item_4",
					"astrology_adventure_item_5",
					"astrology_adventure_item_6",
					"astrology_adventure_item_7",
					"astrology_adventure_item_8",
					"astrology_adventure_item_9",
					"astrology_adventure_item_10",
					"astrology_adventure_item_11",
					"astrology_adventure_item_12",
					"astrology_adventure_item_13",
					"astrology_adventure_item_14"
				};
				// The last pick indexes the 14 key names, so choices run from 0 to 13.
				return new object[]
				{
					array[Globals.Get<int>("astrology_last_picked_item")]
				};
			}
			return null;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			List<int> list = Globals.Get<List<int>>("astrology_picked_items");
			if (step == "item_list")
			{
				list.Add(choice);
				Globals.Set("astrology_last_picked_item", choice);
				if (list.Count >= 7)
				{
					// Seven distinct picks score at most 14 + 13 + 12 + 11 + 10 + 9 + 8 = 77, so
					// passing above 57 leaves some room for lower-scoring items.
					NextStep = ((this.CountScores() > 57) ? "winner" : "loser");
				}
				else
				{
					NextStep = "item_picked";
				}
			}
			if (step == "winner")
			{
				Globals.Set("astrology_1", 3);
				Buffs.Add("good_dream", 7);
			}
			if (step == "loser")
			{
				Globals.Set("astrology_1", 2);
				Buffs.Add("bad_dream", 7);
			}
		}

		private int CountScores()
		{
			List<int> list = Globals.Get<List<int>>("astrology_picked_items");
			int[] scoresPerItem = new int[]
			{
				14,
				1,
				12,
				11,
				3,
				7,
				13,
				6,
				10,
				2,
				9,
				5,
				8,
				4
			};
			return list.Sum((int item) => scoresPerItem[item]);
		}
	}
}
