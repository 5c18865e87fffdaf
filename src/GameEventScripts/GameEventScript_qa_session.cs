/*
 * Runs a Q&A from 31.03.2012 that asks up to three of ten question steps, chosen at random without
 * repeats. OnEventStarting stores the question list and a remaining-question counter in Globals.
 * Each answered question removes itself from that list, and TryAskNextQuestion picks the next one
 * or moves to finish. Finish adds followers, and some answers raise anonymous_rating.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

namespace GameEventScripts
{
	public class GameEventScript_qa_session : GameEventScript
	{
		public override bool CheckConditions()
		{
			return Date >= "31.03.2012";
		}

		public override object[] GetFormatParams(string step)
		{
			// Only question_0's text takes a format argument, the streamer's name; every other
			// step gets null.
			if (step == "question_0")
			{
				return new object[] { Streamer.Name };
			}
			return null;
		}

		public override void OnEventStarting()
		{
			// Builds the ten step names, question_0 through question_9, which match the step
			// prefix checked in OnChoiceMade.
			List<string> qa_question_list = Enumerable.Range(0, 10).Select(x => "question_" + x).ToList();
			Globals.Set("qa_question_list", qa_question_list);
			// Min caps the count at the list size; with ten questions this is 3.
			int _qa_questions_to_ask = Mathf.Min(3, Globals.Get<List<string>>("qa_question_list").Count);
			Globals.Set("qa_questions_to_ask", _qa_questions_to_ask);
		}

		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "start" && choice == 0)
			{
				TryAskNextQuestion();
			}
			if (step == "finish" && choice == 0)
			{
				Channel.AddFollowersByRandomPsychotype(2f, UnityEngine.Random.Range(3, 15));
			}
			// The current question is removed from the list before the next pick, so it cannot be
			// chosen again.
			if (step.Contains("question_"))
			{
				if (step == "question_3" && choice == 0)
				{
					Globals.Set("anonymous_rating", Globals.Get<int>("anonymous_rating") + 5);
				}
				if (step == "question_3" && choice == 1)
				{
					Globals.Set("anonymous_rating", Globals.Get<int>("anonymous_rating") + 3);
				}
				if (step == "question_0" && choice == 1)
				{
					Globals.Set("anonymous_rating", Globals.Get<int>("anonymous_rating") + 1);
				}
				Globals.Get<List<string>>("qa_question_list").Remove(step);
				TryAskNextQuestion();
			}
		}

		private void TryAskNextQuestion()
		{
			// The counter is decremented before each pick. Starting at 3, the start step and the
			// first two answers each ask a question, and the third answer reaches 0 and goes to
			// finish.
			int count = Globals.Get<int>("qa_questions_to_ask");
			if (count == 0)
			{
				NextStep = "finish";
				return;
			}
			Globals.Set("qa_questions_to_ask", count - 1);
			List<string> _qa_question_list = Globals.Get<List<string>>("qa_question_list");
			// The integer Range excludes the list count, so any remaining question may come up.
			// Ten questions minus at most three removed keeps the list non-empty here.
			NextStep = _qa_question_list[UnityEngine.Random.Range(0, _qa_question_list.Count)];
		}

		public override void OnEventComplete()
		{
			Globals.Clear("questions_toask");
		}
	}
}
