/*
 * Runs a bulls-and-cows guessing game over indices into Emojis: AddInput fills the SlotsCount
 * slots of Input one choice at a time, and each full row counts as one step that is scored against
 * a secret Goal. Goal is drawn the first time a row is completed, and it is drawn again until it
 * differs from that row, so the first scored guess can never win. After a row, State becomes Lost
 * if the step limit is reached, Won if every slot matches, or Summary otherwise. ResetInput
 * returns Summary to Input for the next row. GetInputString and IsInputChoiceHidden read only the
 * filled part of the current row for display.
 */
using StreamGame.Util;
using StreamGame.GameEvents;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventScripts
{
    public class CowsMinigame
    {
        /// <summary>
        /// Input is sized to slotsCount once; Goal stays null until the first full row is entered.
        /// </summary>
        public CowsMinigame(int slotsCount, int stepsLimit, string[] emojis)
        {
            SlotsCount = slotsCount;
            StepsLimit = stepsLimit;
            Emojis = emojis;
            Input = new int[slotsCount];
        }

        public int SlotsCount { get; private set; }
        public string[] Emojis { get; private set; }
        public int StepsLimit { get; private set; }
        public CowsMinigameState State { get; private set; }
        public int[] Input { get; private set; }
        /// <summary>
        /// Count of filled slots in the current row, which is also the next write position in
        /// Input.
        /// </summary>
        public int InputIndex { get; private set; }
        public int[] Goal { get; private set; }
        /// <summary>
        /// Cows and Bulls are only added to during scoring, so they must be cleared by ResetInput
        /// before the next row is scored.
        /// </summary>
        public int Cows { get; private set; }
        public int Bulls { get; private set; }
        public int StepsCount { get; private set; }

        /// <summary>
        /// Only leaves Summary; in Lost or Won the game stays finished. StepsCount and Goal are
        /// kept so the secret and the limit carry over between guesses.
        /// </summary>
        public void ResetInput()
        {
            if (State == CowsMinigameState.Summary)
            {
                InputIndex = Cows = Bulls = 0;
                State = CowsMinigameState.Input;
            }
        }

        /// <summary>
        /// Ignores choices at or above Emojis.Length and any call made while State is not Input, so
        /// extra taps after Summary, Won or Lost do nothing.
        /// </summary>
        public void AddInput(int choice)
        {
            if (choice >= Emojis.Length || State != CowsMinigameState.Input) return;
            Input[InputIndex] = choice;
            ++InputIndex;
            if (InputIndex >= Input.Length)
            {
                ++StepsCount;
                // The limit is checked before scoring, so the row that brings StepsCount to
                // StepsLimit ends as Lost unscored; with StepsLimit 3, only the first two rows are
                // compared.
                if (StepsCount >= StepsLimit)
                {
                    State = CowsMinigameState.Lost;
                    return;
                }
                if (Goal == null)
                {
                    while (true)
                    {
                        // Pairs each emoji with its index, shuffles the pairs and keeps the first
                        // SlotsCount indices, so Goal holds distinct indices when SlotsCount is no
                        // larger than Emojis.Length.
                        Goal = Emojis.Select((e, i) => new {e, i})
                            .Shuffle()
                            .Take(SlotsCount)
                            .Select(o => o.i)
                            .ToArray();
                        if (!Goal.SequenceEqual(Input)) break;
                    }
                }

                // A slot is a bull on an exact match and otherwise a cow if its value appears
                // anywhere in Goal; e.g. Goal {2,0,3} and Input {2,3,1} give Bulls 1 (slot 0) and
                // Cows 1 (the 3).
                for (int i = 0; i < SlotsCount; ++i)
                {
                    if (Input[i] == Goal[i]) ++Bulls;
                    else if (Goal.Contains(Input[i])) ++Cows;
                }

                State = Bulls >= Input.Length ? CowsMinigameState.Won : CowsMinigameState.Summary;
            }
        }

        /// <summary>
        /// Builds one rich-text sprite tag per filled slot, each prefixed by a space; with nothing
        /// entered it returns an empty string.
        /// </summary>
        public string GetInputString()
        {
            string inputString = string.Empty;
            for (int i = 0; i < InputIndex; ++i)
            {
                inputString += $" <size=30><sprite name=\"{Emojis[Input[i]]}\"></size>";
            }

            return inputString;
        }

        /// <summary>
        /// True when the choice is already used in the filled part of the row; indices at or above
        /// Emojis.Length always give false.
        /// </summary>
        public bool IsInputChoiceHidden(int choice)
        {
            return choice < Emojis.Length && Input.Take(InputIndex).Contains(choice);
        }
    }
}
