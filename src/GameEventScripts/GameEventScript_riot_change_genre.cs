/*
 * Eligible once DayFromStart reaches 100000 and the same genre has been streamed for more than 50
 * days in a row. Confirming the success step switches to a random different genre.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;
using System;
using System.Linq;
using StreamGame.Util;

namespace GameEventScripts
{
	public class GameEventScript_riot_change_genre : GameEventScript
	{
		public override bool CheckConditions()
		{
			return DayFromStart >= 100000 && Genres.DaysContinuouslyStreamedGenre > 50;
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_yes_success" && choice == 0)
			{
				// Excluding the current genre makes the switch a real change. The integer Range
				// excludes the count, so every other genre can be picked.
				var availableGenres = EnumHelper<Genre>.All.Where(x => x != Genres.CurrentGenre).ToList();
				Genres.CurrentGenre = availableGenres[UnityEngine.Random.Range(0, availableGenres.Count)];
			}
		}
	}
}
