using System;
using StreamGame;
using StreamGame.GameEvents;
using StreamGame.Base;

namespace GameEventScripts
{
	/// <summary>
	/// Инструкция:
	/// Event ID: funny_picture_virus
	/// Event Type: Standart
	/// Event Description: Virus infected PC
	/// </summary>
	public class GameEventScript_funny_picture_virus : GameEventScript
	{
        public GameEventScript_funny_picture_virus() : base()
		{
		}
		/// <summary>
		/// Fires once the counter reaches 2, which one failed picture email is enough for.
		/// </summary>
		public override bool CheckConditions()
		{
            if (Globals.Get<int>("funny_picture_virus") >= 2)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		public override void OnEventComplete()
		{
            // Resetting the counter right after the offline period lets another failure arm the
            // event again.
            Channel.SetStreamOffline(10, StreamOfflineType.Banned);
            Globals.Set("funny_picture_virus",0);
		}
	}
}
