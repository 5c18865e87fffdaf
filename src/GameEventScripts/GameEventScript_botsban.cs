/*
 * Fires once bots_counter reaches 30, the point where bots stops offering, while botsban is below
 * 1. Start choice 0 raises botsban, which also shuts bots off, adds 4 ban_points and takes the
 * stream offline for 30 with the Banned reason.
 */
using StreamGame.Base;
using StreamGame.GameEvents;
using StreamGame.Items;
using UnityEngine;

namespace GameEventScripts
{
    public class GameEventScript_botsban : GameEventScript
    {
        public override bool CheckConditions()
        {
            return Globals.Get<int>("botsban") < 1 && Globals.Get<int>("bots_counter") >= 30;
        }

        public override void OnChoiceMade(string step, int choice)
        {
            if (step == "start" && choice == 0)
            {
                Globals.Set("botsban", Globals.Get<int>("botsban") + 1);
                Globals.Set("ban_points", Globals.Get<int>("ban_points") + 4);
                Channel.SetStreamOffline(30, StreamOfflineType.Banned);
            }
        }
    }
}
