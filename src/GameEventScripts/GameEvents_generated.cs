/*
 * Each class here is the script for one game event and overrides some of the base script's hooks.
 * CheckConditions decides whether the event may fire, CheckChoice can disable an option,
 * OnEventStarting picks the first step, and OnChoiceMade applies the chosen outcome. The scripts
 * never call one another; they coordinate only through shared state in Globals, Buffs, Streamer
 * and Genres. Multi-stage chains, such as the worm and the three no-death challenges, work by one
 * script writing a Globals key or buff that another script's CheckConditions reads. The weather
 * and discount events set their own flag so that their conditions stop passing.
 */
namespace GameEventScripts {
	
	/// <summary>
	/// Runs a staged chain keyed on worm_phase. OnEventStarting maps the current phase and mutation
	/// counters to a starting step and applies that stage's debuffs. OnChoiceMade then advances the
	/// counters, so the next firing lands on a later step. The chain only runs while worm_phase is
	/// at least 1 and worm_frozen is 0, so setting worm_frozen to 1 stops it.
	/// </summary>
	public class GameEventScript_worm_complications : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_worm_complications() {
		}
		
		public override bool CheckConditions() {
			return Globals.Get<int>("worm_phase") >= 1 && Globals.Get<int>("worm_frozen") == 0;	
		}
		
		public override StreamGame.GameEvents.CheckChoiceResult CheckChoice(string step, int choice) {
			// Choice 0 at each of these six steps is disabled while cash is below 100. The
			// worm_hospital step's choice 0 subtracts the same amount, 100.
			if (step == "step_1" && choice == 0 && Streamer.Cash < 100f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			if (step == "step_12" && choice == 0 && Streamer.Cash < 100f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			if (step == "step_13c" && choice == 0 && Streamer.Cash < 100f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			if (step == "step_13n" && choice == 0 && Streamer.Cash < 100f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			if (step == "step_13c_2" && choice == 0 && Streamer.Cash < 100f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			if (step == "step_13n_2" && choice == 0 && Streamer.Cash < 100f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			
			return StreamGame.GameEvents.CheckChoiceResult.Ok;
		}
		
		/// <summary>
		/// Branch order matters: the two phase tests come first, so the mutation counters choose
		/// the step only once worm_phase has moved past 2. Trace: step_12 choice 1 leaves phase 3
		/// and c_mutation 1, so the next start picks step_13c. Choice 1 there gives phase 4 and
		/// c_mutation 2, which picks step_13c_2. Choice 1 again gives phase 5 and c_mutation 3;
		/// that matches no mutation test, so it falls through to step_14. If no branch matches,
		/// NextStep is not assigned here.
		/// </summary>
		public override void OnEventStarting() {
			if (Globals.Get<int>("worm_phase") == 1) {
				NextStep = "step_1";
				// Each branch adds every debuff of the stages before it plus its own, so the set
				// added at one firing is complete for that stage without relying on earlier
				// firings.
				Buffs.Add("worm_phase_1_launcherdebuff", 0);
			} else if (Globals.Get<int>("worm_phase") == 2) {
				NextStep = "step_12";
				Buffs.Add("worm_phase_1_launcherdebuff", 0);
				Buffs.Add("worm_phase_debuff_2", 0);
			} else if (Globals.Get<int>("worm_c_mutation") == 1) {
				NextStep = "step_13c";
				Buffs.Add("worm_phase_1_launcherdebuff", 0);
				Buffs.Add("worm_phase_debuff_2", 0);
				Buffs.Add("worm_c_mutation_debuff", 0);
			} else if (Globals.Get<int>("worm_n_mutation") == 1) {
				NextStep = "step_13n";
				Buffs.Add("worm_phase_1_launcherdebuff", 0);
				Buffs.Add("worm_phase_debuff_2", 0);
				Buffs.Add("worm_n_mutation_debuff", 0);
			} else if (Globals.Get<int>("worm_c_mutation") == 2) {
				NextStep = "step_13c_2";
				Buffs.Add("worm_phase_1_launcherdebuff", 0);
				Buffs.Add("worm_phase_debuff_2", 0);
				Buffs.Add("worm_c_mutation_debuff", 0);
				Buffs.Add("worm_c_mutation_debuff_2", 0);
			} else if (Globals.Get<int>("worm_n_mutation") == 2) {
				NextStep = "step_13n_2";
				Buffs.Add("worm_phase_1_launcherdebuff", 0);
				Buffs.Add("worm_phase_debuff_2", 0);
				Buffs.Add("worm_n_mutation_debuff", 0);
				Buffs.Add("worm_n_mutation_debuff_2", 0);
			} else if (Globals.Get<int>("worm_phase") >= 5) {
				NextStep = "step_14";
			}
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
			} 
			// Step_1 choice 1 only raises worm_phase from 1 to 2, which makes the next start pick
			// step_12.
			if (step == "step_1" && choice == 1) {
				Globals.Set("worm_phase", Globals.Get<int>("worm_phase") + 1);
			} 
			// Choice 0 here takes the stream offline with the value 5 and the Hospital type, sets
			// worm_frozen so CheckConditions fails from now on, and subtracts 100 cash.
			if (step == "worm_hospital" && choice == 0) {
				Channel.SetStreamOffline(5, StreamGame.Base.StreamOfflineType.Hospital);
				Globals.Set("worm_frozen", 1);
				Streamer.Cash -= 100f;
			} 
			if (step == "step_12" && choice == 0) {
			} 
			// At step_12, choice 1 starts the c path and choice 2 starts the n path. Both raise
			// worm_phase by one along with their own mutation counter. The later steps only
			// continue the path already chosen.
			if (step == "step_12" && choice == 1) {
				Globals.Set("worm_c_mutation", Globals.Get<int>("worm_c_mutation") + 1);
				Globals.Set("worm_phase", Globals.Get<int>("worm_phase") + 1);
			} 
			if (step == "step_12" && choice == 2) {
				Globals.Set("worm_n_mutation", Globals.Get<int>("worm_n_mutation") + 1);
				Globals.Set("worm_phase", Globals.Get<int>("worm_phase") + 1);
			} 
			if (step == "step_13c" && choice == 0) {
			} 
			if (step == "step_13c" && choice == 1) {
				Globals.Set("worm_c_mutation", Globals.Get<int>("worm_c_mutation") + 1);
				Globals.Set("worm_phase", Globals.Get<int>("worm_phase") + 1);
			} 
			if (step == "step_13n" && choice == 0) {
			} 
			if (step == "step_13n" && choice == 1) {
				Globals.Set("worm_n_mutation", Globals.Get<int>("worm_n_mutation") + 1);
				Globals.Set("worm_phase", Globals.Get<int>("worm_phase") + 1);
			} 
			if (step == "step_13c_2" && choice == 0) {
			} 
			if (step == "step_13c_2" && choice == 1) {
				Globals.Set("worm_c_mutation", Globals.Get<int>("worm_c_mutation") + 1);
				Globals.Set("worm_phase", Globals.Get<int>("worm_phase") + 1);
			} 
			if (step == "step_13n_2" && choice == 0) {
			} 
			// Each continuing choice raises both the path's counter and worm_phase. After two
			// further steps on either path, worm_phase reaches 5, which leads to step_14.
			if (step == "step_13n_2" && choice == 1) {
				Globals.Set("worm_n_mutation", Globals.Get<int>("worm_n_mutation") + 1);
				Globals.Set("worm_phase", Globals.Get<int>("worm_phase") + 1);
			} 
			// Ends the game with the "dead" reason and the Negative reason type.
			if (step == "step_14" && choice == 0) {
				GameOver("dead", StreamGame.GameOverReasonType.Negative);
			} 
		}
	}


	/// <summary>
	/// Fires once DayFromStart reaches 10000 and the weather_forecast key is not set. Both handled
	/// choices set the key, so after either one IsSet returns true and the condition fails. Unlike
	/// the int flags elsewhere, this key is stored as a bool and tested with IsSet.
	/// </summary>
	public class GameEventScript_weather_forecast : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_weather_forecast() {
		}
		
		public override bool CheckConditions() {
			return DayFromStart >= 10000 && !Globals.IsSet("weather_forecast");	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("weather_forecast", true);
			} 
			if (step == "step_1" && choice == 1) {
				Globals.Set("weather_forecast", true);
			} 
		}
	}


	/// <summary>
	/// News events carry only a date window: CheckConditions passes while Date is between the two
	/// bounds, tested with &gt;= and &lt;=, and no choice handling is defined.
	/// </summary>
	public class GameEventScript_news_masserrect3 : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_masserrect3() {
		}
		
		public override bool CheckConditions() {
			return Date >= "04.03.2012" && Date <= "15.03.2012";	
		}
	}


	public class GameEventScript_news_diavlo3 : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_diavlo3() {
		}
		
		public override bool CheckConditions() {
			return Date >= "15.05.2012" && Date <= "25.05.2012";	
		}
	}


	public class GameEventScript_news_cs : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_cs() {
		}
		
		public override bool CheckConditions() {
			return Date >= "28.08.2012" && Date <= "10.09.2012";	
		}
	}


	public class GameEventScript_news_borderhands : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_borderhands() {
		}
		
		public override bool CheckConditions() {
			return Date >= "18.09.2012" && Date <= "30.09.2012";	
		}
	}


	/// <summary>
	/// Read as calendar dates, this window overlaps news_borderhands', so both can pass on the
	/// shared days.
	/// </summary>
	public class GameEventScript_news_pandawa : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_pandawa() {
		}
		
		public override bool CheckConditions() {
			return Date >= "25.09.2012" && Date <= "05.10.2012";	
		}
	}


	public class GameEventScript_news_nonhonored : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_nonhonored() {
		}
		
		public override bool CheckConditions() {
			return Date >= "09.10.2012" && Date <= "17.10.2012";	
		}
	}


	public class GameEventScript_news_assteed : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_assteed() {
		}
		
		public override bool CheckConditions() {
			return Date >= "20.11.2012" && Date <= "27.11.2012";	
		}
	}


	public class GameEventScript_news_farwhine : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_farwhine() {
		}
		
		public override bool CheckConditions() {
			return Date >= "29.11.2012" && Date <= "07.12.2012";	
		}
	}


	public class GameEventScript_news_crysis : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_crysis() {
		}
		
		public override bool CheckConditions() {
			return Date >= "19.02.2013" && Date <= "27.02.2013";	
		}
	}


	public class GameEventScript_news_dontstrv : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_dontstrv() {
		}
		
		public override bool CheckConditions() {
			return Date >= "23.04.2013" && Date <= "05.05.2013";	
		}
	}


	public class GameEventScript_news_dot : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_dot() {
		}
		
		public override bool CheckConditions() {
			return Date >= "09.07.2013" && Date <= "25.07.2013";	
		}
	}


	public class GameEventScript_news_payd : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_payd() {
		}
		
		public override bool CheckConditions() {
			return Date >= "13.08.2013" && Date <= "24.08.2013";	
		}
	}


	public class GameEventScript_news_wlkbrd : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_wlkbrd() {
		}
		
		public override bool CheckConditions() {
			return Date >= "16.12.2013" && Date <= "30.12.2013";	
		}
	}


	public class GameEventScript_news_mnrsaga : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_mnrsaga() {
		}
		
		public override bool CheckConditions() {
			return Date >= "15.01.2014" && Date <= "21.02.2014";	
		}
	}


	/// <summary>
	/// Read as calendar dates, this window overlaps both news_mnrsaga's and news_hrtbldr's.
	/// </summary>
	public class GameEventScript_news_brglr : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_brglr() {
		}
		
		public override bool CheckConditions() {
			return Date >= "03.02.2014" && Date <= "17.03.2014";	
		}
	}


	public class GameEventScript_news_hrtbldr : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_hrtbldr() {
		}
		
		public override bool CheckConditions() {
			return Date >= "15.03.2014" && Date <= "30.03.2014";	
		}
	}


	/// <summary>
	/// This window starts on the day news_hrtbldr's ends, so both can pass on that day; it also
	/// overlaps news_glight's.
	/// </summary>
	public class GameEventScript_news_hrtbldr_special : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_hrtbldr_special() {
		}
		
		public override bool CheckConditions() {
			return Date >= "30.03.2014" && Date <= "30.04.2014";	
		}
	}


	public class GameEventScript_news_glight : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_glight() {
		}
		
		public override bool CheckConditions() {
			return Date >= "23.04.2014" && Date <= "05.05.2014";	
		}
	}


	public class GameEventScript_news_watchcats : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_watchcats() {
		}
		
		public override bool CheckConditions() {
			return Date >= "20.05.2014" && Date <= "02.06.2014";	
		}
	}


	public class GameEventScript_news_biginity : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_biginity() {
		}
		
		public override bool CheckConditions() {
			return Date >= "03.06.2014" && Date <= "20.06.2014";	
		}
	}


	public class GameEventScript_news_uof : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_uof() {
		}
		
		public override bool CheckConditions() {
			return Date >= "08.08.2014" && Date <= "22.08.2014";	
		}
	}


	public class GameEventScript_news_taste : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_taste() {
		}
		
		public override bool CheckConditions() {
			return Date >= "18.09.2014" && Date <= "22.09.2014";	
		}
	}


	public class GameEventScript_news_evil : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_evil() {
		}
		
		public override bool CheckConditions() {
			return Date >= "21.10.2014" && Date <= "03.11.2014";	
		}
	}


	public class GameEventScript_news_elite : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_news_elite() {
		}
		
		public override bool CheckConditions() {
			return Date >= "03.12.2014" && Date <= "17.12.2014";	
		}
	}


	/// <summary>
	/// Starts the first no-death challenge. It needs no_death_1 at 0; choice 0 sets it to 1, and
	/// the lose and success scripts later set it to 2. Each of those later scripts reads the buff,
	/// the genre or the Globals keys written here.
	/// </summary>
	public class GameEventScript_challenge_1 : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_1() {
		}
		
		public override bool CheckConditions() {
			// Cash, a date window and two Globals must all hold. The success script sets
			// challenge_1_success to 5 and no_death_1 to 2, and the lose scripts also set
			// no_death_1 to 2, so a finished challenge is not offered again.
			return Streamer.Cash >= 1000f && Date >= "05.02.2013" && Date <= "25.07.2013" && Globals.Get<int>("no_death_1") == 0 && Globals.Get<int>("challenge_1_success") == 0;	
		}
		
		public override StreamGame.GameEvents.CheckChoiceResult CheckChoice(string step, int choice) {
			// CheckConditions only checks cash when the event fires. This rechecks when the choice
			// is offered, disabling choice 0 if cash is now below the 1000 it subtracts.
			if (step == "step_1" && choice == 0 && Streamer.Cash < 1000f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			return StreamGame.GameEvents.CheckChoiceResult.Ok;
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				// The buff is what lose_change and lose_time test. Forcing the genre to RPG keeps
				// lose_change's condition false at the start.
				Buffs.Add("no_death_challenge", 30);
				
				Genres.CurrentGenre = StreamGame.Base.Genre.RPG;
				
				Streamer.Cash -= 1000f;
				Globals.Set("no_death_1", 1);
			} 
		}
	}


	/// <summary>
	/// Offers a one-time bonus while challenge 1 is running (no_death_1 is 1) and the no_death_1
	/// action level is strictly between 2 and 5. Every handled choice sets challenge_1_extra to 1,
	/// which closes the condition.
	/// </summary>
	public class GameEventScript_challenge_1_extra : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_1_extra() {
		}
		
		public override bool CheckConditions() {
			return Globals.Get<int>("no_death_1") == 1 && Globals.Get<int>("challenge_1_extra") == 0 && StreamerActions.GetLevel("no_death_1") > 2 && StreamerActions.GetLevel("no_death_1") < 5;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("challenge_1_extra", 1);
				
				// Each choice adds a base plus 5 times a stat progress value: choice 0 uses 15 and
				// Intelligence, choice 1 uses 5 and Reflexes, choice 2 uses 10 and Reflexes. With
				// a stored 0 and an Intelligence progress of 0.4, choice 0 stores 0 + 15 + 2 = 17.
				// The 5f term makes the sum a float, even though the old value is read with
				// Get<int>.
				Globals.Set("no_death_1_extrapoints_1", Globals.Get<int>("no_death_1_extrapoints_1") + 15 + 5f * Streamer.GetStatProgress(StreamGame.Base.Stat.Intelligence));
			} 
			if (step == "step_1" && choice == 1) {
				// Unlike choices 0 and 2, this also sets no_death_1_extra alongside
				// challenge_1_extra.
				Globals.Set("no_death_1_extra", 1);
				Globals.Set("challenge_1_extra", 1);
				
				Globals.Set("no_death_1_extrapoints_1", Globals.Get<int>("no_death_1_extrapoints_1") + 5 + 5f * Streamer.GetStatProgress(StreamGame.Base.Stat.Reflexes));
			} 
			if (step == "step_1" && choice == 2) {
				Globals.Set("challenge_1_extra", 1);
				
				Globals.Set("no_death_1_extrapoints_1", Globals.Get<int>("no_death_1_extrapoints_1") + 10 + 5f * Streamer.GetStatProgress(StreamGame.Base.Stat.Reflexes));
			} 
		}
	}


	/// <summary>
	/// Ends challenge 1 when its buff is still active but the genre is no longer RPG. Choice 0 sets
	/// no_death_1 to 2 and removes the buff, so this condition stops holding.
	/// </summary>
	public class GameEventScript_challenge_1_lose_change : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_1_lose_change() {
		}
		
		public override bool CheckConditions() {
			return Buffs.IsActive("no_death_challenge") && Genres.CurrentGenre != StreamGame.Base.Genre.RPG;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("no_death_1", 2);
				
				Buffs.Remove("no_death_challenge");
			} 
		}
	}


	/// <summary>
	/// Ends challenge 1 once its buff is gone while no_death_1 is still 1. The challenge_1_success
	/// test keeps it from firing after success is flagged, leaving that case to the success script.
	/// No buff removal is needed, because the condition already requires the buff to be inactive.
	/// </summary>
	public class GameEventScript_challenge_1_lose_time : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_1_lose_time() {
		}
		
		public override bool CheckConditions() {
			return !Buffs.IsActive("no_death_challenge") && Globals.Get<int>("no_death_1") == 1 && Globals.Get<int>("challenge_1_success") == 0;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("no_death_1", 2);
			} 
		}
	}


	/// <summary>
	/// Ends challenge 1 whenever challenge_1_fail reads 1, without testing no_death_1. Choice 0
	/// sets no_death_1 to 2 and removes the buff.
	/// </summary>
	public class GameEventScript_challenge_1_lose_counts : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_1_lose_counts() {
		}
		
		public override bool CheckConditions() {
			return Globals.Get<int>("challenge_1_fail") == 1;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("no_death_1", 2);
				
				Buffs.Remove("no_death_challenge");
			} 
		}
	}


	/// <summary>
	/// Pays out when challenge_1_success reads 1. Setting it to 5 makes this condition false
	/// afterwards and keeps challenge_1 from starting again. Setting no_death_1 to 2 and removing
	/// the buff keeps lose_time and lose_change from firing. The 2000 paid is twice the 1000 stake
	/// and equals challenge 2's stake.
	/// </summary>
	public class GameEventScript_challenge_1_success : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_1_success() {
		}
		
		public override bool CheckConditions() {
			return Globals.Get<int>("challenge_1_success") == 1;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("challenge_1_success", 5);
				
				Buffs.Remove("no_death_challenge");
				
				Globals.Set("no_death_1", 2);
				
				Streamer.AddCash(2000f);
			} 
		}
	}


	/// <summary>
	/// Follows challenge 1's flow with its own keys (no_death_2, challenge_2_success and the
	/// no_death_challenge_2 buff) and a 2000 stake; the rest of the challenge 2 scripts read these
	/// keys.
	/// </summary>
	public class GameEventScript_challenge_2 : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_2() {
		}
		
		public override bool CheckConditions() {
			return Streamer.Cash >= 2000f && Date >= "01.03.2014" && Date <= "15.06.2014" && Globals.Get<int>("no_death_2") == 0 && Globals.Get<int>("challenge_2_success") == 0;	
		}
		
		public override StreamGame.GameEvents.CheckChoiceResult CheckChoice(string step, int choice) {
			// Disables choice 0 at choice time if cash has dropped below the 2000 it subtracts.
			if (step == "step_1" && choice == 0 && Streamer.Cash < 2000f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			return StreamGame.GameEvents.CheckChoiceResult.Ok;
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				// The genre is forced to RPG because challenge_2_lose_change fails the challenge
				// when the genre differs while this buff is active.
				Buffs.Add("no_death_challenge_2", 30);
				
				Genres.CurrentGenre = StreamGame.Base.Genre.RPG;
				
				Streamer.Cash -= 2000f;
				Globals.Set("no_death_2", 1);
			} 
		}
	}


	/// <summary>
	/// Follows challenge 1's bonus logic using no_death_2 and its action level. The level must be
	/// strictly between 2 and 5, and challenge_2_extra closes the condition after any handled
	/// choice.
	/// </summary>
	public class GameEventScript_challenge_2_extra : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_2_extra() {
		}
		
		public override bool CheckConditions() {
			return Globals.Get<int>("no_death_2") == 1 && Globals.Get<int>("challenge_2_extra") == 0 && StreamerActions.GetLevel("no_death_2") > 2 && StreamerActions.GetLevel("no_death_2") < 5;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("challenge_2_extra", 1);
				
				// With a stored 0 and a Reflexes progress of 0.2, choice 2 stores 0 + 10 + 1 = 11,
				// and choice 1 stores 0 + 5 + 1 = 6.
				Globals.Set("no_death_2_extrapoints_1", Globals.Get<int>("no_death_2_extrapoints_1") + 15 + 5f * Streamer.GetStatProgress(StreamGame.Base.Stat.Intelligence));
			} 
			if (step == "step_1" && choice == 1) {
				// Same pattern as challenge 1's choice 1: it sets no_death_2_extra alongside
				// challenge_2_extra.
				Globals.Set("no_death_2_extra", 1);
				Globals.Set("challenge_2_extra", 1);
				
				Globals.Set("no_death_2_extrapoints_1", Globals.Get<int>("no_death_2_extrapoints_1") + 5 + 5f * Streamer.GetStatProgress(StreamGame.Base.Stat.Reflexes));
			} 
			if (step == "step_1" && choice == 2) {
				Globals.Set("challenge_2_extra", 1);
				
				Globals.Set("no_death_2_extrapoints_1", Globals.Get<int>("no_death_2_extrapoints_1") + 10 + 5f * Streamer.GetStatProgress(StreamGame.Base.Stat.Reflexes));
			} 
		}
	}


	/// <summary>
	/// Fails challenge 2 when its buff is active and the genre has left RPG. Choice 0 clears the
	/// buff, so the condition cannot pass again.
	/// </summary>
	public class GameEventScript_challenge_2_lose_change : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_2_lose_change() {
		}
		
		public override bool CheckConditions() {
			return Buffs.IsActive("no_death_challenge_2") && Genres.CurrentGenre != StreamGame.Base.Genre.RPG;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("no_death_2", 2);
				
				Buffs.Remove("no_death_challenge_2");
			} 
		}
	}


	/// <summary>
	/// Fails challenge 2 once the buff has expired while no_death_2 is 1 and success has not been
	/// flagged.
	/// </summary>
	public class GameEventScript_challenge_2_lose_time : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_2_lose_time() {
		}
		
		public override bool CheckConditions() {
			return !Buffs.IsActive("no_death_challenge_2") && Globals.Get<int>("no_death_2") == 1 && Globals.Get<int>("challenge_2_success") == 0;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("no_death_2", 2);
			} 
		}
	}


	/// <summary>
	/// Fails challenge 2 whenever challenge_2_fail reads 1, setting no_death_2 to 2 and removing
	/// the buff.
	/// </summary>
	public class GameEventScript_challenge_2_lose_counts : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_2_lose_counts() {
		}
		
		public override bool CheckConditions() {
			return Globals.Get<int>("challenge_2_fail") == 1;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("no_death_2", 2);
				
				Buffs.Remove("no_death_challenge_2");
			} 
		}
	}


	/// <summary>
	/// Pays 4000, twice the stake and equal to challenge 3's stake. Setting challenge_2_success to
	/// 5 and no_death_2 to 2 closes this, the start event and the lose_time event.
	/// </summary>
	public class GameEventScript_challenge_2_success : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_2_success() {
		}
		
		public override bool CheckConditions() {
			return Globals.Get<int>("challenge_2_success") == 1;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("challenge_2_success", 5);
				
				Buffs.Remove("no_death_challenge_2");
				
				Globals.Set("no_death_2", 2);
				
				Streamer.AddCash(4000f);
			} 
		}
	}


	/// <summary>
	/// Third no-death challenge, with a 4000 stake; its success script pays 8000. It uses the same
	/// key pattern with suffix 3.
	/// </summary>
	public class GameEventScript_challenge_3 : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_3() {
		}
		
		public override bool CheckConditions() {
			return Streamer.Cash >= 4000f && Date >= "01.09.2014" && Date <= "01.12.2014" && Globals.Get<int>("no_death_3") == 0 && Globals.Get<int>("challenge_3_success") == 0;	
		}
		
		public override StreamGame.GameEvents.CheckChoiceResult CheckChoice(string step, int choice) {
			// Disables choice 0 at choice time if cash has dropped below the 4000 it subtracts.
			if (step == "step_1" && choice == 0 && Streamer.Cash < 4000f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			return StreamGame.GameEvents.CheckChoiceResult.Ok;
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Buffs.Add("no_death_challenge_3", 30);
				
				Genres.CurrentGenre = StreamGame.Base.Genre.RPG;
				
				Streamer.Cash -= 4000f;
				Globals.Set("no_death_3", 1);
			} 
		}
	}


	/// <summary>
	/// Bonus for challenge 3. The points use the same bases (15, 5 and 10) and the same 5 times
	/// stat-progress term as the earlier challenges.
	/// </summary>
	public class GameEventScript_challenge_3_extra : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_3_extra() {
		}
		
		public override bool CheckConditions() {
			return Globals.Get<int>("no_death_3") == 1 && Globals.Get<int>("challenge_3_extra") == 0 && StreamerActions.GetLevel("no_death_3") > 2 && StreamerActions.GetLevel("no_death_3") < 5;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("challenge_3_extra", 1);
				
				Globals.Set("no_death_3_extrapoints_1", Globals.Get<int>("no_death_3_extrapoints_1") + 15 + 5f * Streamer.GetStatProgress(StreamGame.Base.Stat.Intelligence));
			} 
			if (step == "step_1" && choice == 1) {
				// Same pattern as the earlier challenges: it sets no_death_3_extra alongside
				// challenge_3_extra.
				Globals.Set("no_death_3_extra", 1);
				Globals.Set("challenge_3_extra", 1);
				
				Globals.Set("no_death_3_extrapoints_1", Globals.Get<int>("no_death_3_extrapoints_1") + 5 + 5f * Streamer.GetStatProgress(StreamGame.Base.Stat.Reflexes));
			} 
			if (step == "step_1" && choice == 2) {
				Globals.Set("challenge_3_extra", 1);
				
				Globals.Set("no_death_3_extrapoints_1", Globals.Get<int>("no_death_3_extrapoints_1") + 10 + 5f * Streamer.GetStatProgress(StreamGame.Base.Stat.Reflexes));
			} 
		}
	}


	/// <summary>
	/// Fails challenge 3 when its buff is active and the genre is no longer RPG.
	/// </summary>
	public class GameEventScript_challenge_3_lose_change : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_3_lose_change() {
		}
		
		public override bool CheckConditions() {
			return Buffs.IsActive("no_death_challenge_3") && Genres.CurrentGenre != StreamGame.Base.Genre.RPG;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("no_death_3", 2);
				
				Buffs.Remove("no_death_challenge_3");
			} 
		}
	}


	/// <summary>
	/// Fails challenge 3 once its buff has expired while no_death_3 is 1 and challenge_3_success is
	/// still 0.
	/// </summary>
	public class GameEventScript_challenge_3_lose_time : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_3_lose_time() {
		}
		
		public override bool CheckConditions() {
			return !Buffs.IsActive("no_death_challenge_3") && Globals.Get<int>("no_death_3") == 1 && Globals.Get<int>("challenge_3_success") == 0;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("no_death_3", 2);
			} 
		}
	}


	/// <summary>
	/// Fails challenge 3 whenever challenge_3_fail reads 1, without testing no_death_3.
	/// </summary>
	public class GameEventScript_challenge_3_lose_counts : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_3_lose_counts() {
		}
		
		public override bool CheckConditions() {
			return Globals.Get<int>("challenge_3_fail") == 1;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("no_death_3", 2);
				
				Buffs.Remove("no_death_challenge_3");
			} 
		}
	}


	/// <summary>
	/// Pays 8000 and closes challenge 3 by setting challenge_3_success to 5 and no_death_3 to 2.
	/// </summary>
	public class GameEventScript_challenge_3_success : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_challenge_3_success() {
		}
		
		public override bool CheckConditions() {
			return Globals.Get<int>("challenge_3_success") == 1;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("challenge_3_success", 5);
				
				Buffs.Remove("no_death_challenge_3");
				
				Globals.Set("no_death_3", 2);
				
				Streamer.AddCash(8000f);
			} 
		}
	}


	/// <summary>
	/// Grants the discount_black_friday buff, with a second argument of 3, once Date reaches the
	/// start bound. There is no upper bound, so the event can fire any time later until choice 0
	/// sets its flag. Only choice 0 is handled, so only that choice closes the condition.
	/// </summary>
	public class GameEventScript_discount_black_friday_2012 : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_discount_black_friday_2012() {
		}
		
		public override bool CheckConditions() {
			return Date >= "23.11.2012" && Globals.Get<int>("discount_black_friday_2012") == 0;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("discount_black_friday_2012", 1);
				
				Buffs.Add("discount_black_friday", 3);
			} 
		}
	}


	/// <summary>
	/// Adds the same buff name as the other two black friday scripts but uses its own flag, so each
	/// script can grant the buff once.
	/// </summary>
	public class GameEventScript_discount_black_friday_2013 : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_discount_black_friday_2013() {
		}
		
		public override bool CheckConditions() {
			return Date >= "22.11.2013" && Globals.Get<int>("discount_black_friday_2013") == 0;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("discount_black_friday_2013", 1);
				
				Buffs.Add("discount_black_friday", 3);
			} 
		}
	}


	public class GameEventScript_discount_black_friday_2014 : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_discount_black_friday_2014() {
		}
		
		public override bool CheckConditions() {
			return Date >= "21.11.2014" && Globals.Get<int>("discount_black_friday_2014") == 0;	
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("discount_black_friday_2014", 1);
				
				Buffs.Add("discount_black_friday", 3);
			} 
		}
	}


	/// <summary>
	/// Offers a one-time purchase: choice 0 pays 60 and adds keyboard_2, and choice 1 declines.
	/// Both choices set the flag, so CheckConditions fails after either one.
	/// </summary>
	public class GameEventScript_discount_keyboards_2012 : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_discount_keyboards_2012() {
		}
		
		public override bool CheckConditions() {
			return Date >= "01.09.2012" && Globals.Get<int>("discount_keyboards_2012") == 0;	
		}
		
		public override StreamGame.GameEvents.CheckChoiceResult CheckChoice(string step, int choice) {
			// The 60 threshold matches the amount subtracted below, so choice 0 is disabled
			// whenever the purchase would take cash below zero.
			if (step == "step_1" && choice == 0 && Streamer.Cash < 60f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			return StreamGame.GameEvents.CheckChoiceResult.Ok;
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("discount_keyboards_2012", 1);
				
				Streamer.Cash -= 60f;
				Inventory.AddItem("keyboard_2");
			} 
			if (step == "step_1" && choice == 1) {
				Globals.Set("discount_keyboards_2012", 1);
			} 
		}
	}


	/// <summary>
	/// The same purchase pattern, at a price of 450 for pc_2; both choices set discount_pc_2013.
	/// </summary>
	public class GameEventScript_discount_pc_2013 : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_discount_pc_2013() {
		}
		
		public override bool CheckConditions() {
			return Date >= "01.05.2013" && Globals.Get<int>("discount_pc_2013") == 0;	
		}
		
		public override StreamGame.GameEvents.CheckChoiceResult CheckChoice(string step, int choice) {
			if (step == "step_1" && choice == 0 && Streamer.Cash < 450f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			return StreamGame.GameEvents.CheckChoiceResult.Ok;
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("discount_pc_2013", 1);
				
				Streamer.Cash -= 450f;
				Inventory.AddItem("pc_2");
			} 
			if (step == "step_1" && choice == 1) {
				Globals.Set("discount_pc_2013", 1);
			} 
		}
	}


	/// <summary>
	/// The same purchase pattern, at a price of 60 for micro_3; both choices set
	/// discount_micro_2013.
	/// </summary>
	public class GameEventScript_discount_micro_2013 : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_discount_micro_2013() {
		}
		
		public override bool CheckConditions() {
			return Date >= "01.10.2013" && Globals.Get<int>("discount_micro_2013") == 0;	
		}
		
		public override StreamGame.GameEvents.CheckChoiceResult CheckChoice(string step, int choice) {
			if (step == "step_1" && choice == 0 && Streamer.Cash < 60f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			return StreamGame.GameEvents.CheckChoiceResult.Ok;
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("discount_micro_2013", 1);
				
				Streamer.Cash -= 60f;
				Inventory.AddItem("micro_3");
			} 
			if (step == "step_1" && choice == 1) {
				Globals.Set("discount_micro_2013", 1);
			} 
		}
	}


	/// <summary>
	/// The same purchase pattern, at a price of 125 for webcam_4. The CheckChoice threshold and the
	/// subtracted amount must stay equal.
	/// </summary>
	public class GameEventScript_discount_webcam_2014 : StreamGame.GameEvents.GameEventScript {
		
	
		public GameEventScript_discount_webcam_2014() {
		}
		
		public override bool CheckConditions() {
			return Date >= "01.05.2014" && Globals.Get<int>("discount_webcam_2014") == 0;	
		}
		
		public override StreamGame.GameEvents.CheckChoiceResult CheckChoice(string step, int choice) {
			if (step == "step_1" && choice == 0 && Streamer.Cash < 125f) {
				return StreamGame.GameEvents.CheckChoiceResult.Disable;
			}
			return StreamGame.GameEvents.CheckChoiceResult.Ok;
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step == "step_1" && choice == 0) {
				Globals.Set("discount_webcam_2014", 1);
				
				Streamer.Cash -= 125f;
				Inventory.AddItem("webcam_4");
			} 
			if (step == "step_1" && choice == 1) {
				Globals.Set("discount_webcam_2014", 1);
			} 
		}
	}

}
