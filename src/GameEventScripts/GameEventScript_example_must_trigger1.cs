/*
 * Defines an example event that never becomes eligible, because CheckConditions always returns
 * false.
 */
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using UnityEngine;

namespace GameEventScripts {
    public class GameEventScript_example_must_trigger1 : GameEventScript {
        public override bool CheckConditions() {
            return false;
        }
    }
}
