using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;
using StreamGame.Features;
using StreamGame.Messengers;
using StreamGame.Story;
using StreamGame.Timepoints;
using UnityEngine;

namespace GameEventScripts {
    /// <summary>
    /// Example event that never triggers by condition.
    /// </summary>
    public class GameEventScript_example_test : GameEventScript {
        public override bool CheckConditions() {
            return false;
        }
    }
}
