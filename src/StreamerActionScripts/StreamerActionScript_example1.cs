/*
 * Placeholder action that is never available, because CheckConditions returns false for every
 * level. If completed, OnComplete reports Success without changing any state.
 */
using StreamGame.Items;
using StreamGame.StreamerActions;
using StreamGame.Base;
using StreamGame.Util;
using UnityEngine;

namespace StreamerActionScripts {
	public class StreamerActionScript_example1 : StreamerActionScript
	{

        public StreamerActionScript_example1()
        {
        }
        public override bool CheckConditions(int level)
        {
            return false;
        }
        public override StreamerActionResult OnComplete(int level)
        {
            return StreamerActionResult.Success;
        }

    }
}
