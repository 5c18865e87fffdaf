/*
 * Runs a subscriber-train event once the channel has at least 300 online viewers and 30
 * subscribers. Each of the three start choices rolls against its own stat formula. AddSubscribers
 * then grants a share of online viewers, and stores the real gain in subtrain_count for the result
 * text. OnEventComplete clears that count.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;
using System;

namespace GameEventScripts
{
	public class GameEventScript_subtrain : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Channel.Online >= 300f && Channel.SubscribersCount >= 30;
		}

		public override object[] GetFormatParams(string step)
		{
			if (step == "happy_success" || step == "happy_fail" || step == "ignore_success" || step == "ignore_fail" || step == "bait_success" || step == "bait_fail")
			{
				return new object[] { Globals.Get<int>("subtrain_count") };
			}
			return null;
		}

		private void AddSubscribers(bool success)
		{
			// Luck progress scales the share. For example, progress 0.5 gives 0.02, and a success
			// raises that to 0.03.
			double multiplier = 0.01 + 0.02 * Streamer.GetStatProgress(Stat.Luck);
			if (success)
			{
				multiplier *= 1.5;
			}
			// The cast truncates. 1000 online times 0.03 gives 30 subscribers, and 300 online
			// times 0.01 gives 3.
			int count = (int)(Channel.Online * multiplier);
			int prev_subs_count = Channel.SubscribersCount;
			Channel.AddSubscribers(count);
			// The stored value is the observed change in SubscribersCount rather than the
			// requested count, so the result text shows whatever AddSubscribers actually applied.
			int actual_count = Channel.SubscribersCount - prev_subs_count;
			Globals.Set("subtrain_count", actual_count);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "start" && choice == 0)
			{
				// The happy option has a flat 20-point base, and Emotionality carries most of the
				// weight, up to 70 points.
				if (UnityEngine.Random.Range(0, 100) < 20f + 10f * Streamer.GetStatProgress(Stat.Luck) + 70f * Streamer.GetStatProgress(Stat.Emotionality))
				{
					AddSubscribers(true);
					NextStep = "happy_success";
				}
				else
				{
					AddSubscribers(false);
					NextStep = "happy_fail";
				}
			}
			if (step == "start" && choice == 1)
			{
				// The ignore option uses a 10-point base and splits the weight between Reflexes
				// and the current genre's star progress.
				if (UnityEngine.Random.Range(0, 100) < 10f + 10f * Streamer.GetStatProgress(Stat.Luck) + 40f * Streamer.GetStatProgress(Stat.Reflexes) + 40f * Genres.CurrentGenreStarProgress)
				{
					AddSubscribers(true);
					NextStep = "ignore_success";
				}
				else
				{
					AddSubscribers(false);
					NextStep = "ignore_fail";
				}
			}
			if (step == "start" && choice == 2)
			{
				// The bait option has no flat base. With zero Luck and Acting progress the
				// threshold is 0, so every roll from 0 to 99 fails.
				if (UnityEngine.Random.Range(0, 100) < 5f * Streamer.GetStatProgress(Stat.Luck) + 95f * Streamer.GetSkillProgress(Skill.Acting))
				{
					AddSubscribers(true);
					NextStep = "bait_success";
				}
				else
				{
					AddSubscribers(false);
					NextStep = "bait_fail";
				}
			}
		}

		public override void OnEventComplete()
		{
			Globals.Clear("subtrain_count");
		}
	}
}
