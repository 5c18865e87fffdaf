/*
 * Handles a money shortfall across repeated runs using "money_out_phase": at "step_1" the player
 * takes 1500 as a loan, a loan plus offline work, or a donation buff without cash, and a later run
 * checks Cash for that phase and either resets the phase or ends the game as bankrupt.
 */
using StreamGame;
using StreamGame.Base;
using StreamGame.Minigame;

namespace GameEventScripts
{
	public class GameEventScript_money_out : global::StreamGame.GameEvents.GameEventScript
	{
		public override bool CheckConditions()
		{
			// Stays eligible while the phase is above 0, so it fires again to settle; this script
			// never lowers "money_check".
			return (Globals.Get<int>("money_check") >= 14) || (Globals.Get<int>("money_out_phase") > 0);
		}

		public override void OnEventStarting()
		{
            if (Globals.Get<int>("money_out_phase") == 0)
            {
                this.NextStep = "step_1";
            }

            // Phase 1 must repay 1500 plus 300, so Cash of 1800 succeeds and 1799 fails; a phase
            // outside 0 to 3 leaves NextStep unchanged.
            if ((Globals.Get<int>("money_out_phase") == 1) && (base.Streamer.Cash >= (1500f + 300f)))
            {
                this.NextStep = "step_1_credit_success";
            }

            if ((Globals.Get<int>("money_out_phase") == 1) && (base.Streamer.Cash < (1500f + 300f)))
            {
                this.NextStep = "step_1_credit_fail";
            }

            // Phases 2 and 3 only require Cash of 0 or more, and no repayment is deducted on those
            // paths.
            if ((Globals.Get<int>("money_out_phase") == 2) && (base.Streamer.Cash >= 0f))
            {
                this.NextStep = "step_1_work_success";
            }

            if ((Globals.Get<int>("money_out_phase") == 2) && (base.Streamer.Cash < 0f))
            {
                this.NextStep = "step_1_work_fail";
            }

            if ((Globals.Get<int>("money_out_phase") == 3) && (base.Streamer.Cash >= 0f))
            {
                this.NextStep = "step_1_stream_success";
            }

            if ((Globals.Get<int>("money_out_phase") == 3) && (base.Streamer.Cash < 0f))
            {
                this.NextStep = "step_1_stream_fail";
            }
		}

		public override void OnChoiceMade(string step, int choice)
		{
            if ((step == "step_1") && (choice == 0))
            {
                Globals.Set("money_out_phase", 1);
                base.Streamer.AddCash(1500f);
                this.Buffs.Add("credit", 29);
            }

            if ((step == "step_1_credit_success") && (choice == 0))
            {
                Globals.Set("money_out_phase", 0);
                // Cash of 1800 drops to 0 here, and phase 0 leaves "money_check" alone deciding
                // eligibility.
                base.Streamer.Cash -= 1500f + 300f;
            }

            if ((step == "step_1_credit_fail") && (choice == 0))
            {
                // Cash is deducted even on the failing path, pushing it further negative before
                // the game over.
                base.Streamer.Cash -= 1500f + 300f;
                this.GameOver("bankrupt", GameOverReasonType.Negative);
            }

            if ((step == "step_1") && (choice == 1))
            {
                Globals.Set("money_out_phase", 2);
                base.Streamer.AddCash(1500f);
                this.Buffs.Add("credit", 29);
                // The work option also takes the stream offline with 21 and sets "money_out_work".
                base.Channel.SetStreamOffline(21, StreamOfflineType.Work);
                Globals.Set("money_out_work", 1);
            }

            if ((step == "step_1_work_success") && (choice == 0))
            {
                Globals.Set("money_out_phase", 0);
            }

            if ((step == "step_1_work_fail") && (choice == 0))
            {
                this.GameOver("bankrupt", GameOverReasonType.Negative);
            }

            if ((step == "step_1") && (choice == 2))
            {
                // The stream option gives no cash up front; it adds a donation buff of 14
                // alongside "credit".
                Globals.Set("money_out_phase", 3);
                this.Buffs.Add("donate_me_pls", 14);
                this.Buffs.Add("credit", 29);
            }

            if ((step == "step_1_stream_success") && (choice == 0))
            {
                Globals.Set("money_out_phase", 0);
            }

            if ((step == "step_1_stream_fail") && (choice == 0))
            {
                this.GameOver("bankrupt", GameOverReasonType.Negative);
            }
		}
	}
}
