/*
 * Makes an example event eligible once the game Date reaches the given date string.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_example_date_arithmetic : GameEventScript {
        public override bool CheckConditions() {
            return Date >= "10.05.2012";
        }
    }
}
