/*
 * After a fixed date, offers ways to handle a bored audience. Each of the first four step_1
 * choices rolls against its own chance and routes to a matching success or fail step. Choice 4
 * loses followers at once. Confirming a success step gains followers and a buff, while a fail step
 * or step_do_nothing loses followers and adds two buffs.
 */
using System;
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_auditory_bored : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Date >= "31.03.2012";
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				// Chance is a base percent plus weighted progress: acting progress 0.5 with luck 0
				// gives 40 + 25 = 65, so rolls 0 to 64 succeed.
				NextStep = ((UnityEngine.Random.Range(0, 100) < 40f + 50f * Streamer.GetSkillProgress(Skill.Acting) + 10f * Streamer.GetStatProgress(Stat.Luck)) ? "step_yes_success_joke" : "step_yes_fail_joke");
			}
			if (step == "step_1" && choice == 1)
			{
				NextStep = ((UnityEngine.Random.Range(0, 100) < 30f + 60f * Streamer.GetStatProgress(Stat.Intelligence) + 10f * Streamer.GetStatProgress(Stat.Luck)) ? "step_yes_success_philo" : "step_yes_fail_philo");
			}
			if (step == "step_1" && choice == 2)
			{
				NextStep = ((UnityEngine.Random.Range(0, 100) < 40f + 45f * Streamer.GetSkillProgress(Skill.Preparation) + 15f * Streamer.GetStatProgress(Stat.Luck)) ? "step_yes_success_wetube" : "step_yes_fail_wetube");
			}
			if (step == "step_1" && choice == 3)
			{
				// This option weighs the current genre's star progress instead of a streamer
				// skill.
				NextStep = ((UnityEngine.Random.Range(0, 100) < 40f + 50f * Genres.CurrentGenreStarProgress + 10f * Streamer.GetStatProgress(Stat.Luck)) ? "step_yes_success_game" : "step_yes_fail_game");
			}
			if (step == "step_1" && choice == 4)
			{
				// Choice 4 sets no NextStep here and adds no buff.
				Channel.AddFollowersByRandomPsychotype(-2f, 5);
			}
			if (step == "step_yes_success_joke" || step == "step_yes_success_philo" || step == "step_yes_success_wetube" || step == "step_yes_success_game")
			{
				if (choice == 0)
				{
					Channel.AddFollowersByRandomPsychotype(2f, 5);
					Buffs.Add("auditory_bored_success", 7);
				}
			}
			if (step == "step_yes_fail_joke" || step == "step_yes_fail_philo" || step == "step_yes_fail_wetube" || step == "step_do_nothing" || step == "step_yes_fail_game")
			{
				if (choice == 0)
				{
					Channel.AddFollowersByRandomPsychotype(-2f, 5);
					Buffs.Add("auditory_bored_fail", 7);
					Buffs.Add("auditory_bored_fail_check", 7);
				}
			}
		}
	}
}
