/*
 * Routes the first step of a poll event to a follow-up poll step according to the player's choice.
 * The first option picks a poll from the largest follower psychotype, the second picks one from
 * the day count, and the third picks one at random. The event is eligible only from a fixed
 * in-game date onward, and the first option of the success step adds followers through the
 * random-psychotype call.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;

namespace GameEventScripts
{
	public class GameEventScript_make_poll : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Date >= "31.03.2012";
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				float _gamer = Channel.GetFollowersByPsychotype(Psychotype.Gamer);
				float _troll = Channel.GetFollowersByPsychotype(Psychotype.Troll);
				float _standard = Channel.GetFollowersByPsychotype(Psychotype.Standard);
				float _showLover = Channel.GetFollowersByPsychotype(Psychotype.ShowLover);
				float _noob = Channel.GetFollowersByPsychotype(Psychotype.Noob);

				// Each branch needs a strict lead over all four other counts, so any tie at the
				// top falls through to the noob poll. For example, gamer 40, troll 40 and the rest
				// lower gives step_poll_noob.
				if (_gamer > _troll && _gamer > _standard && _gamer > _showLover && _gamer > _noob)
				{
					NextStep = "step_poll_gamer";
				}
				else if (_troll > _gamer && _troll > _standard && _troll > _showLover && _troll > _noob)
				{
					NextStep = "step_poll_troll";
				}
				else if (_standard > _troll && _standard > _gamer && _standard > _showLover && _standard > _noob)
				{
					NextStep = "step_poll_standard";
				}
				else if (_showLover > _troll && _showLover > _standard && _showLover > _gamer && _showLover > _noob)
				{
					NextStep = "step_poll_showlover";
				}
				else
				{
					NextStep = "step_poll_noob";
				}
			}
			if (step == "step_1" && choice == 1)
			{
				// Day 600 or earlier picks the first genres poll, and any later day picks the
				// alternative genres step.
				if (DayFromStart <= 600)
				{
					NextStep = "step_poll_genres";
				}
				else
				{
					NextStep = "step_poll_genres_2013";
				}
			}
			if (step == "step_1" && choice == 2)
			{
				// The integer overload excludes the upper bound, so the roll is 1 to 4. A 1 gives
				// planets, a 2 gives countries, and 3 or 4 both give company, so company comes up
				// half the time.
				int _rnd = UnityEngine.Random.Range(1, 5);

				if (_rnd == 1)
				{
					NextStep = "step_poll_planets";
				}
				else if (_rnd == 2)
				{
					NextStep = "step_poll_countries";
				}
				else
				{
					NextStep = "step_poll_company";
				}
			}
			if (step == "step_yes_success" && choice == 0)
			{
				Channel.AddFollowersByRandomPsychotype(2, 5);
			}
		}
	}
}
