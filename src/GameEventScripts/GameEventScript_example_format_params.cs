/*
 * Supplies format arguments for an example event's step text. It also counts how many times the
 * event has finished, keeping that count in the Globals entry example_format_params_completed.
 */
using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_example_format_params : GameEventScript {
        public override bool CheckConditions() {
            return false;
        }

        public override object[] GetFormatParams(string step) {
            if (step == "start") {
                string[] arr = new string[] { "Красный", "Зеленый", "Синий" };
                // Random.Range with int bounds excludes the maximum, so the index is 0..2 and the
                // number below is 0..99.
                string randomColor = arr[UnityEngine.Random.Range(0, arr.Length)];
                int randomNumber = UnityEngine.Random.Range(0, 100);

                // The step text depends on this order: the number is argument 0 and the color is
                // argument 1.
                return new object[] {
                    randomNumber,
                    randomColor
                };
            }

            if (step == "step_2") {
                // The last argument is the completion count before this run, since the increment
                // only happens in OnEventComplete.
                return new object[] {
                    Streamer.Name,
                    Streamer.GetStat(Stat.Appearance).Total,
                    Streamer.GetStat(Stat.Emotionality).Total,
                    Streamer.GetStat(Stat.Intelligence).Total,
                    Globals.Get<int>("example_format_params_completed")
                };
            }

            return null;
        }

        public override void OnEventComplete() {
            Globals.Set("example_format_params_completed", Globals.Get<int>("example_format_params_completed") + 1);
        }
    }
}
