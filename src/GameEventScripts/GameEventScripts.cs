/*
 * Defines promotion exams, one script per genre and star tier, that raise a genre's star Base by
 * one. CheckConditions opens an exam only when the genre's streamed-day count reaches the tier's
 * threshold (30, 90, 180, 360 or 720 for tiers 1 to 5), the star Base equals the tier number and
 * the exam's own Globals flag is unset. Tier 1 also tests Date, and tier 5 also needs
 * nagibator_trait below 1. OnChoiceMade, on choice 0 at the script's success step, sets that flag
 * and increments Base, which is the only link to the next tier's script.
 */
namespace GameEventScripts {
	// exam_adventure_3
	// Genre 'Adventure' minimum 'Letsplayer 3-star'
	public class GameEventScript_exam_adventure_3 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Eligibility test for the tier-3 Adventure exam. The &amp;&amp; chain stops at the first
		/// false part, so the star and flag lookups run only once the day count is high enough.
		/// Example: 200 days at Base 3 with the flag unset passes; 179 days, or Base 2 or 4, fails.
		/// </summary>
		public override bool CheckConditions() {
			// Base must equal 3 exactly, not merely reach it, so a genre already promoted past
			// this tier cannot see this exam again even without the flag.
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Adventure)>=180 && Genres.GetStar(global::StreamGame.Base.Genre.Adventure).Base==3 && !Globals.IsSet("exam_adventure_3");
		}
		
		/// <summary>
		/// Acts only on choice 0 at step_1. Any other step or choice changes nothing, so the flag
		/// stays unset and, while the conditions still hold, the exam can come up again.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				// The flag closes this exam even if Base later returns to 3, since CheckConditions
				// also requires it to be unset.
				Globals.Set("exam_adventure_3",true);
				// Moving Base from 3 to 4 is what makes the tier-4 Adventure exam reachable,
				// though that one still waits for its own 360-day count.
				Genres.GetStar(global::StreamGame.Base.Genre.Adventure).Base++;
			}
		}
	
	}

	// exam_adventure_4
	// Genre 'Adventure' minimum 'Letsplayer 4-star'
	public class GameEventScript_exam_adventure_4 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Needs 360 Adventure days at Base 4, double the tier-3 figure. A player promoted at 200
		/// days fails here until the count climbs by at least 160 more.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Adventure)>=360 && Genres.GetStar(global::StreamGame.Base.Genre.Adventure).Base==4 && !Globals.IsSet("exam_adventure_4");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			// Like tier 3 of this genre, the outcome is tied to step_1 rather than
			// step_success_exam.
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_adventure_4",true);
				// Takes Base from 4 to 5, the value the tier-5 Adventure test looks for.
				Genres.GetStar(global::StreamGame.Base.Genre.Adventure).Base++;
			}
		}
	
	}

	// exam_adventure_5
	// Genre 'Adventure' minimum 'Letsplayer 5-star'
	public class GameEventScript_exam_adventure_5 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Top Adventure tier: 720 days at Base 5, plus a fourth gate on nagibator_trait.
		/// </summary>
		public override bool CheckConditions() {
			// The nagibator_trait global is read as an int and must be below 1, so a value of 1 or
			// more blocks this exam however many days are streamed.
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Adventure)>=720 && Genres.GetStar(global::StreamGame.Base.Genre.Adventure).Base==5 && !Globals.IsSet("exam_adventure_5") && Globals.Get<int>("nagibator_trait")<1;
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				// Passing takes Base from 5 to 6; none of these scripts tests Adventure at Base 6,
				// so this is the last Adventure promotion here.
				Globals.Set("exam_adventure_5",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Adventure).Base++;
			}
		}
	
	}

	// exam_fighting_1
	// Genre 'Fighting' minimum 'Letsplayer 1-star'
	public class GameEventScript_exam_fighting_1 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Entry exam for Fighting: 30 days at Base 1, then a Date comparison that is evaluated
		/// last and only when the other three parts pass.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Fighting)>=30 && Genres.GetStar(global::StreamGame.Base.Genre.Fighting).Base==1 && !Globals.IsSet("exam_fighting_1") && Date>="31.03.2012";
		}
		
		/// <summary>
		/// Choice 0 at step_1 passes the exam; a different choice keeps it open for a later offer.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_fighting_1",true);
				// Base 1 becomes 2, which is the exact value the tier-2 Fighting test requires.
				Genres.GetStar(global::StreamGame.Base.Genre.Fighting).Base++;
			}
		}
	
	}

	// exam_fighting_2
	// Genre 'Fighting' minimum 'Letsplayer 2-star'
	public class GameEventScript_exam_fighting_2 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Tier 2 raises the day requirement to 90 and drops the Date gate used by tier 1.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Fighting)>=90 && Genres.GetStar(global::StreamGame.Base.Genre.Fighting).Base==2 && !Globals.IsSet("exam_fighting_2");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				// Setting the flag keeps this exam from reopening even if Base is later lowered
				// back to 2.
				Globals.Set("exam_fighting_2",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Fighting).Base++;
			}
		}
	
	}

	// exam_fighting_3
	// Genre 'Fighting' minimum 'Letsplayer 3-star'
	public class GameEventScript_exam_fighting_3 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Tier 3 of Fighting: at least 180 days at Base 3 with the flag unset.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Fighting)>=180 && Genres.GetStar(global::StreamGame.Base.Genre.Fighting).Base==3 && !Globals.IsSet("exam_fighting_3");
		}
		
		/// <summary>
		/// For tiers 3 and 4, Fighting reacts to step_success_exam, so choice 0 at step_1 or any
		/// other step leaves the flag and star untouched.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_fighting_3",true);
				// Base 3 becomes 4, opening the 360-day tier-4 check.
				Genres.GetStar(global::StreamGame.Base.Genre.Fighting).Base++;
			}
		}
	
	}

	// exam_fighting_4
	// Genre 'Fighting' minimum 'Letsplayer 4-star'
	public class GameEventScript_exam_fighting_4 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Example: 400 Fighting days at Base 4 with the flag unset passes; the same days at Base 5
		/// fail, since the match is on equality.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Fighting)>=360 && Genres.GetStar(global::StreamGame.Base.Genre.Fighting).Base==4 && !Globals.IsSet("exam_fighting_4");
		}
		
		/// <summary>
		/// Same success step as tier 3; only choice 0 there promotes.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_fighting_4",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Fighting).Base++;
			}
		}
	
	}

	// exam_fighting_5
	// Genre 'Fighting' minimum 'Letsplayer 5-star'
	public class GameEventScript_exam_fighting_5 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Tier 5 adds the nagibator_trait gate after the usual 720-day, Base 5 and flag checks.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Fighting)>=720 && Genres.GetStar(global::StreamGame.Base.Genre.Fighting).Base==5 && !Globals.IsSet("exam_fighting_5") && Globals.Get<int>("nagibator_trait")<1;
		}
		
		/// <summary>
		/// Unlike tiers 3 and 4 of this genre, tier 5 takes its result from step_1.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_fighting_5",true);
				// Base 5 becomes 6, beyond any Fighting tier tested in these scripts.
				Genres.GetStar(global::StreamGame.Base.Genre.Fighting).Base++;
			}
		}
	
	}

	// exam_horror_1
	// Genre 'Horror' minimum 'Letsplayer 1-star'
	public class GameEventScript_exam_horror_1 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Horror entry exam: 30 days, Base 1, flag unset and the Date gate, checked in that order.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Horror)>=30 && Genres.GetStar(global::StreamGame.Base.Genre.Horror).Base==1 && !Globals.IsSet("exam_horror_1") && Date>="31.03.2012";
		}
		
		/// <summary>
		/// Only choice 0 at step_1 counts; anything else leaves Horror at Base 1.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_horror_1",true);
				// Raising Base to 2 hands over to the tier-2 Horror script.
				Genres.GetStar(global::StreamGame.Base.Genre.Horror).Base++;
			}
		}
	
	}

	// exam_horror_2
	// Genre 'Horror' minimum 'Letsplayer 2-star'
	public class GameEventScript_exam_horror_2 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 90 Horror days at Base 2; no Date or trait gate at this tier.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Horror)>=90 && Genres.GetStar(global::StreamGame.Base.Genre.Horror).Base==2 && !Globals.IsSet("exam_horror_2");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				// Flag first, then Base 3, so both the flag and the new Base keep this exam from
				// firing again.
				Globals.Set("exam_horror_2",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Horror).Base++;
			}
		}
	
	}

	// exam_horror_3
	// Genre 'Horror' minimum 'Letsplayer 3-star'
	public class GameEventScript_exam_horror_3 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Tier 3 of Horror needs 180 days at exactly Base 3.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Horror)>=180 && Genres.GetStar(global::StreamGame.Base.Genre.Horror).Base==3 && !Globals.IsSet("exam_horror_3");
		}
		
		/// <summary>
		/// Horror tiers 3 and 4 resolve on step_success_exam rather than step_1.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_horror_3",true);
				// Base 4 now matches the tier-4 Horror check.
				Genres.GetStar(global::StreamGame.Base.Genre.Horror).Base++;
			}
		}
	
	}

	// exam_horror_4
	// Genre 'Horror' minimum 'Letsplayer 4-star'
	public class GameEventScript_exam_horror_4 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Example: 360 days at Base 4 passes; 359 does not.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Horror)>=360 && Genres.GetStar(global::StreamGame.Base.Genre.Horror).Base==4 && !Globals.IsSet("exam_horror_4");
		}
		
		/// <summary>
		/// Success again comes from choice 0 at step_success_exam.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_horror_4",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Horror).Base++;
			}
		}
	
	}

	// exam_horror_5
	// Genre 'Horror' minimum 'Letsplayer 5-star'
	public class GameEventScript_exam_horror_5 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Top Horror tier: 720 days, Base 5, flag unset and nagibator_trait below 1.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Horror)>=720 && Genres.GetStar(global::StreamGame.Base.Genre.Horror).Base==5 && !Globals.IsSet("exam_horror_5") && Globals.Get<int>("nagibator_trait")<1;
		}
		
		/// <summary>
		/// Tier 5 returns to step_1 as its success step.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_horror_5",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Horror).Base++;
			}
		}
	
	}

	// exam_mmo_1
	// Genre 'MMO' minimum 'Letsplayer 1-star'
	public class GameEventScript_exam_mmo_1 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// MMO entry exam with the same four gates as the other tier-1 scripts: 30 days, Base 1,
		/// flag and Date.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.MMO)>=30 && Genres.GetStar(global::StreamGame.Base.Genre.MMO).Base==1 && !Globals.IsSet("exam_mmo_1") && Date>="31.03.2012";
		}
		
		/// <summary>
		/// Choice 0 at step_1 is the only passing path.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_mmo_1",true);
				// Base 1 to 2 makes the tier-2 MMO script eligible.
				Genres.GetStar(global::StreamGame.Base.Genre.MMO).Base++;
			}
		}
	
	}

	// exam_mmo_2
	// Genre 'MMO' minimum 'Letsplayer 2-star'
	public class GameEventScript_exam_mmo_2 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 90 MMO days at Base 2 with the flag unset.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.MMO)>=90 && Genres.GetStar(global::StreamGame.Base.Genre.MMO).Base==2 && !Globals.IsSet("exam_mmo_2");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				// The flag stays set for good in this code, so a later drop back to Base 2 cannot
				// reopen the exam.
				Globals.Set("exam_mmo_2",true);
				Genres.GetStar(global::StreamGame.Base.Genre.MMO).Base++;
			}
		}
	
	}

	// exam_mmo_3
	// Genre 'MMO' minimum 'Letsplayer 3-star'
	public class GameEventScript_exam_mmo_3 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 180 MMO days at exactly Base 3.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.MMO)>=180 && Genres.GetStar(global::StreamGame.Base.Genre.MMO).Base==3 && !Globals.IsSet("exam_mmo_3");
		}
		
		/// <summary>
		/// MMO tiers 3 and 4 complete on step_success_exam, not step_1.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_mmo_3",true);
				Genres.GetStar(global::StreamGame.Base.Genre.MMO).Base++;
			}
		}
	
	}

	// exam_mmo_4
	// Genre 'MMO' minimum 'Letsplayer 4-star'
	public class GameEventScript_exam_mmo_4 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Example: 500 MMO days at Base 4 passes once; after promotion Base is 5 and the flag is
		/// set, so it fails from then on.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.MMO)>=360 && Genres.GetStar(global::StreamGame.Base.Genre.MMO).Base==4 && !Globals.IsSet("exam_mmo_4");
		}
		
		/// <summary>
		/// Only choice 0 at step_success_exam promotes at this tier.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_mmo_4",true);
				Genres.GetStar(global::StreamGame.Base.Genre.MMO).Base++;
			}
		}
	
	}

	// exam_mmo_5
	// Genre 'MMO' minimum 'Letsplayer 5-star'
	public class GameEventScript_exam_mmo_5 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 720 MMO days at Base 5, with nagibator_trait required to be 0 or less.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.MMO)>=720 && Genres.GetStar(global::StreamGame.Base.Genre.MMO).Base==5 && !Globals.IsSet("exam_mmo_5") && Globals.Get<int>("nagibator_trait")<1;
		}
		
		/// <summary>
		/// MMO tier 5 uses step_1 as its success step.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_mmo_5",true);
				Genres.GetStar(global::StreamGame.Base.Genre.MMO).Base++;
			}
		}
	
	}

	// exam_moba_1
	// Genre 'MOBA' minimum 'Letsplayer 1-star'
	public class GameEventScript_exam_moba_1 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// MOBA entry exam: 30 days at Base 1 and the Date gate, with the flag unset.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.MOBA)>=30 && Genres.GetStar(global::StreamGame.Base.Genre.MOBA).Base==1 && !Globals.IsSet("exam_moba_1") && Date>="31.03.2012";
		}
		
		/// <summary>
		/// Choice 0 at step_1 passes; other answers leave the exam open.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_moba_1",true);
				// Base 1 becomes 2 for MOBA.
				Genres.GetStar(global::StreamGame.Base.Genre.MOBA).Base++;
			}
		}
	
	}

	// exam_moba_2
	// Genre 'MOBA' minimum 'Letsplayer 2-star'
	public class GameEventScript_exam_moba_2 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 90 MOBA days at exactly Base 2.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.MOBA)>=90 && Genres.GetStar(global::StreamGame.Base.Genre.MOBA).Base==2 && !Globals.IsSet("exam_moba_2");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_moba_2",true);
				Genres.GetStar(global::StreamGame.Base.Genre.MOBA).Base++;
			}
		}
	
	}

	// exam_moba_3
	// Genre 'MOBA' minimum 'Letsplayer 3-star'
	public class GameEventScript_exam_moba_3 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 180 MOBA days at Base 3.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.MOBA)>=180 && Genres.GetStar(global::StreamGame.Base.Genre.MOBA).Base==3 && !Globals.IsSet("exam_moba_3");
		}
		
		/// <summary>
		/// MOBA tiers 3 and 4 take their outcome from step_success_exam.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_moba_3",true);
				Genres.GetStar(global::StreamGame.Base.Genre.MOBA).Base++;
			}
		}
	
	}

	// exam_moba_4
	// Genre 'MOBA' minimum 'Letsplayer 4-star'
	public class GameEventScript_exam_moba_4 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 360 MOBA days at Base 4, no further gate.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.MOBA)>=360 && Genres.GetStar(global::StreamGame.Base.Genre.MOBA).Base==4 && !Globals.IsSet("exam_moba_4");
		}
		
		/// <summary>
		/// As in tier 3, step_1 has no effect here.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_moba_4",true);
				Genres.GetStar(global::StreamGame.Base.Genre.MOBA).Base++;
			}
		}
	
	}

	// exam_moba_5
	// Genre 'MOBA' minimum 'Letsplayer 5-star'
	public class GameEventScript_exam_moba_5 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Top MOBA tier with the nagibator_trait gate; a trait value of 1 or more keeps MOBA at
		/// Base 5.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.MOBA)>=720 && Genres.GetStar(global::StreamGame.Base.Genre.MOBA).Base==5 && !Globals.IsSet("exam_moba_5") && Globals.Get<int>("nagibator_trait")<1;
		}
		
		/// <summary>
		/// Tier 5 completes on step_1.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_moba_5",true);
				Genres.GetStar(global::StreamGame.Base.Genre.MOBA).Base++;
			}
		}
	
	}

	// exam_og_1
	// Genre 'OldGames' minimum 'Letsplayer 1-star'
	public class GameEventScript_exam_og_1 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// OldGames entry exam, keyed by the og flags: 30 days at Base 1, then the Date gate.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.OldGames)>=30 && Genres.GetStar(global::StreamGame.Base.Genre.OldGames).Base==1 && !Globals.IsSet("exam_og_1") && Date>="31.03.2012";
		}
		
		/// <summary>
		/// Choice 0 at step_1 promotes OldGames from Base 1.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_og_1",true);
				Genres.GetStar(global::StreamGame.Base.Genre.OldGames).Base++;
			}
		}
	
	}

	// exam_og_2
	// Genre 'OldGames' minimum 'Letsplayer 2-star'
	public class GameEventScript_exam_og_2 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 90 OldGames days at Base 2.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.OldGames)>=90 && Genres.GetStar(global::StreamGame.Base.Genre.OldGames).Base==2 && !Globals.IsSet("exam_og_2");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_og_2",true);
				Genres.GetStar(global::StreamGame.Base.Genre.OldGames).Base++;
			}
		}
	
	}

	// exam_og_3
	// Genre 'OldGames' minimum 'Letsplayer 3-star'
	public class GameEventScript_exam_og_3 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 180 OldGames days at exactly Base 3.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.OldGames)>=180 && Genres.GetStar(global::StreamGame.Base.Genre.OldGames).Base==3 && !Globals.IsSet("exam_og_3");
		}
		
		/// <summary>
		/// OldGames tiers 3 and 4 resolve on step_success_exam.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_og_3",true);
				Genres.GetStar(global::StreamGame.Base.Genre.OldGames).Base++;
			}
		}
	
	}

	// exam_og_4
	// Genre 'OldGames' minimum 'Letsplayer 4-star'
	public class GameEventScript_exam_og_4 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 360 OldGames days at Base 4.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.OldGames)>=360 && Genres.GetStar(global::StreamGame.Base.Genre.OldGames).Base==4 && !Globals.IsSet("exam_og_4");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_og_4",true);
				Genres.GetStar(global::StreamGame.Base.Genre.OldGames).Base++;
			}
		}
	
	}

	// exam_og_5
	// Genre 'OldGames' minimum 'Letsplayer 5-star'
	public class GameEventScript_exam_og_5 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 720 OldGames days at Base 5 and nagibator_trait below 1.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.OldGames)>=720 && Genres.GetStar(global::StreamGame.Base.Genre.OldGames).Base==5 && !Globals.IsSet("exam_og_5") && Globals.Get<int>("nagibator_trait")<1;
		}
		
		/// <summary>
		/// Tier 5 reverts to step_1.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_og_5",true);
				Genres.GetStar(global::StreamGame.Base.Genre.OldGames).Base++;
			}
		}
	
	}

	// exam_rpg_1
	// Genre 'RPG' minimum 'Letsplayer 1-star'
	public class GameEventScript_exam_rpg_1 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// RPG entry exam: 30 days, Base 1, flag unset, then Date.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.RPG)>=30 && Genres.GetStar(global::StreamGame.Base.Genre.RPG).Base==1 && !Globals.IsSet("exam_rpg_1") && Date>="31.03.2012";
		}
		
		/// <summary>
		/// Choice 0 at step_1 passes the RPG entry exam.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_rpg_1",true);
				Genres.GetStar(global::StreamGame.Base.Genre.RPG).Base++;
			}
		}
	
	}

	// exam_rpg_2
	// Genre 'RPG' minimum 'Letsplayer 2-star'
	public class GameEventScript_exam_rpg_2 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 90 RPG days at Base 2.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.RPG)>=90 && Genres.GetStar(global::StreamGame.Base.Genre.RPG).Base==2 && !Globals.IsSet("exam_rpg_2");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_rpg_2",true);
				Genres.GetStar(global::StreamGame.Base.Genre.RPG).Base++;
			}
		}
	
	}

	// exam_rpg_3
	// Genre 'RPG' minimum 'Letsplayer 3-star'
	public class GameEventScript_exam_rpg_3 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 180 RPG days at exactly Base 3.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.RPG)>=180 && Genres.GetStar(global::StreamGame.Base.Genre.RPG).Base==3 && !Globals.IsSet("exam_rpg_3");
		}
		
		/// <summary>
		/// RPG tiers 3 and 4 complete on step_success_exam.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_rpg_3",true);
				Genres.GetStar(global::StreamGame.Base.Genre.RPG).Base++;
			}
		}
	
	}

	// exam_rpg_4
	// Genre 'RPG' minimum 'Letsplayer 4-star'
	public class GameEventScript_exam_rpg_4 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 360 RPG days at Base 4.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.RPG)>=360 && Genres.GetStar(global::StreamGame.Base.Genre.RPG).Base==4 && !Globals.IsSet("exam_rpg_4");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_rpg_4",true);
				Genres.GetStar(global::StreamGame.Base.Genre.RPG).Base++;
			}
		}
	
	}

	// exam_rpg_5
	// Genre 'RPG' minimum 'Letsplayer 5-star'
	public class GameEventScript_exam_rpg_5 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 720 RPG days at Base 5 with nagibator_trait below 1.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.RPG)>=720 && Genres.GetStar(global::StreamGame.Base.Genre.RPG).Base==5 && !Globals.IsSet("exam_rpg_5") && Globals.Get<int>("nagibator_trait")<1;
		}
		
		/// <summary>
		/// RPG tier 5 completes on step_1.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_rpg_5",true);
				Genres.GetStar(global::StreamGame.Base.Genre.RPG).Base++;
			}
		}
	
	}

	// exam_sandbox_1
	// Genre 'Sandbox' minimum 'Letsplayer 1-star'
	public class GameEventScript_exam_sandbox_1 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Sandbox entry exam: 30 days at Base 1 plus the Date gate.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Sandbox)>=30 && Genres.GetStar(global::StreamGame.Base.Genre.Sandbox).Base==1 && !Globals.IsSet("exam_sandbox_1") && Date>="31.03.2012";
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_sandbox_1",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Sandbox).Base++;
			}
		}
	
	}

	// exam_sandbox_2
	// Genre 'Sandbox' minimum 'Letsplayer 2-star'
	public class GameEventScript_exam_sandbox_2 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 90 Sandbox days at Base 2.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Sandbox)>=90 && Genres.GetStar(global::StreamGame.Base.Genre.Sandbox).Base==2 && !Globals.IsSet("exam_sandbox_2");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_sandbox_2",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Sandbox).Base++;
			}
		}
	
	}

	// exam_sandbox_3
	// Genre 'Sandbox' minimum 'Letsplayer 3-star'
	public class GameEventScript_exam_sandbox_3 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 180 Sandbox days at exactly Base 3.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Sandbox)>=180 && Genres.GetStar(global::StreamGame.Base.Genre.Sandbox).Base==3 && !Globals.IsSet("exam_sandbox_3");
		}
		
		/// <summary>
		/// Unlike most genres at tier 3, Sandbox resolves on step_1 rather than step_success_exam.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_sandbox_3",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Sandbox).Base++;
			}
		}
	
	}

	// exam_sandbox_4
	// Genre 'Sandbox' minimum 'Letsplayer 4-star'
	public class GameEventScript_exam_sandbox_4 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 360 Sandbox days at Base 4.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Sandbox)>=360 && Genres.GetStar(global::StreamGame.Base.Genre.Sandbox).Base==4 && !Globals.IsSet("exam_sandbox_4");
		}
		
		/// <summary>
		/// Sandbox tier 4 also uses step_1.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_sandbox_4",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Sandbox).Base++;
			}
		}
	
	}

	// exam_sandbox_5
	// Genre 'Sandbox' minimum 'Letsplayer 5-star'
	public class GameEventScript_exam_sandbox_5 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 720 Sandbox days at Base 5 with nagibator_trait below 1.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Sandbox)>=720 && Genres.GetStar(global::StreamGame.Base.Genre.Sandbox).Base==5 && !Globals.IsSet("exam_sandbox_5") && Globals.Get<int>("nagibator_trait")<1;
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_sandbox_5",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Sandbox).Base++;
			}
		}
	
	}

	// exam_simulation_1
	// Genre 'Simulation' minimum 'Letsplayer 1-star'
	public class GameEventScript_exam_simulation_1 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Simulation entry exam: 30 days, Base 1, flag unset, then Date.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Simulation)>=30 && Genres.GetStar(global::StreamGame.Base.Genre.Simulation).Base==1 && !Globals.IsSet("exam_simulation_1") && Date>="31.03.2012";
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_simulation_1",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Simulation).Base++;
			}
		}
	
	}

	// exam_simulation_2
	// Genre 'Simulation' minimum 'Letsplayer 2-star'
	public class GameEventScript_exam_simulation_2 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 90 Simulation days at Base 2.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Simulation)>=90 && Genres.GetStar(global::StreamGame.Base.Genre.Simulation).Base==2 && !Globals.IsSet("exam_simulation_2");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_simulation_2",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Simulation).Base++;
			}
		}
	
	}

	// exam_simulation_3
	// Genre 'Simulation' minimum 'Letsplayer 3-star'
	public class GameEventScript_exam_simulation_3 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 180 Simulation days at exactly Base 3.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Simulation)>=180 && Genres.GetStar(global::StreamGame.Base.Genre.Simulation).Base==3 && !Globals.IsSet("exam_simulation_3");
		}
		
		/// <summary>
		/// Simulation tiers 3 and 4 take their result from step_success_exam.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_simulation_3",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Simulation).Base++;
			}
		}
	
	}

	// exam_simulation_4
	// Genre 'Simulation' minimum 'Letsplayer 4-star'
	public class GameEventScript_exam_simulation_4 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 360 Simulation days at Base 4.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Simulation)>=360 && Genres.GetStar(global::StreamGame.Base.Genre.Simulation).Base==4 && !Globals.IsSet("exam_simulation_4");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_success_exam" && choice==0) {
				Globals.Set("exam_simulation_4",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Simulation).Base++;
			}
		}
	
	}

	// exam_simulation_5
	// Genre 'Simulation' minimum 'Letsplayer 5-star'
	public class GameEventScript_exam_simulation_5 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 720 Simulation days at Base 5 with nagibator_trait below 1.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Simulation)>=720 && Genres.GetStar(global::StreamGame.Base.Genre.Simulation).Base==5 && !Globals.IsSet("exam_simulation_5") && Globals.Get<int>("nagibator_trait")<1;
		}
		
		/// <summary>
		/// Tier 5 completes on step_1.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_simulation_5",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Simulation).Base++;
			}
		}
	
	}

	// exam_strategy_1
	// Genre 'Strategy' minimum 'Letsplayer 1-star'
	public class GameEventScript_exam_strategy_1 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// Strategy entry exam: 30 days at Base 1, flag unset, plus the Date gate.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Strategy)>=30 && Genres.GetStar(global::StreamGame.Base.Genre.Strategy).Base==1 && !Globals.IsSet("exam_strategy_1") && Date>="31.03.2012";
		}
		
		/// <summary>
		/// Choice 0 at step_1 promotes Strategy from Base 1 to 2.
		/// </summary>
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_strategy_1",true);
				Genres.GetStar(global::StreamGame.Base.Genre.Strategy).Base++;
			}
		}
	
	}

	// exam_strategy_2
	// Genre 'Strategy' minimum 'Letsplayer 2-star'
	public class GameEventScript_exam_strategy_2 : global::StreamGame.GameEvents.GameEventScript {
		/// <summary>
		/// 90 Strategy days at exactly Base 2.
		/// </summary>
		public override bool CheckConditions() {
			return Genres.GetDaysStreamedGenre(global::StreamGame.Base.Genre.Strategy)>=90 && Genres.GetStar(global::StreamGame.Base.Genre.Strategy).Base==2 && !Globals.IsSet("exam_strategy_2");
		}
		
		public override void OnChoiceMade(string step, int choice) {
			if (step=="step_1" && choice==0) {
				Globals.Set("exam_strategy_2",true);
				// Base 2 becomes 3; no Strategy script among these tests Base 3, so this is the
				// last Strategy promotion here.
				Genres.GetStar(global::StreamGame.Base.Genre.Strategy).Base++;
			}
		}
	
	}
}
