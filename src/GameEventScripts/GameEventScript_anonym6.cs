/*
 * Final anonym event: it fires only while anonym_6 equals exactly 1, and start choice 0 raises it
 * to 2, so the condition fails afterwards.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_anonym6 : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Globals.Get<int>("anonym_6") == 1;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "start" && choice == 0)
            {
                Globals.Set("anonym_6", Globals.Get<int>("anonym_6") + 1);
                Globals.Set("anonym_6_jail", Globals.Get<int>("anonym_6_jail") + 1);
                // The stream goes offline for 183 with the Jail reason, alongside a jail counter
                // and an anonym_6 buff lasting 200.
                Channel.SetStreamOffline(183, StreamOfflineType.Jail);
                Buffs.Add("anonym_6", 200);
            }
        }
    }
}
