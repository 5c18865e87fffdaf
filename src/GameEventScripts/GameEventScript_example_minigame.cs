/*
 * Lets the player launch a minigame from an example event and routes the event to a victory or
 * defeat step by the result. From either result step, choice 1 starts the same minigame level
 * again, so the player can replay in a loop.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_example_minigame : GameEventScript {
        public override bool CheckConditions() {
            return Date >= "10.02.2022";
        }

        public override void OnChoiceMade(string step, int choice) {
            if (step == "start" || step == "victory" || step == "defeat") {
                if (choice == 1) {
                    MinigameLevelId = "minigame_10";
                }
            }
        }

        public override void OnMinigameFinished(StreamGame.Minigame.MinigameFinishInfo finishInfo) {
            NextStep = (finishInfo.Result == StreamGame.Minigame.MinigameResult.Victory) ? "victory" : "defeat";
        }
    }
}
