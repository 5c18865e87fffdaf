/*
 * Offers the second Adventure exam after 90 or more Adventure streaming days at base star exactly
 * 2 with exam_adventure_2 unset. On step_1 choice 0 it sets the flag and raises the star to 3.
 */
namespace GameEventScripts
{
	public class GameEventScript_exam_adventure_2 : StreamGame.GameEvents.GameEventScript
	{
		public GameEventScript_exam_adventure_2()
		{
		}
		public override bool CheckConditions()
		{
			return Genres.GetDaysStreamedGenre(StreamGame.Base.Genre.Adventure) >= 90 && Genres.GetStar(StreamGame.Base.Genre.Adventure).Base == 2 && !Globals.IsSet("exam_adventure_2");
		}
		public override void OnChoiceMade(string step, int choice)
		{
			if (step == "step_1" && choice == 0)
			{
				Globals.Set("exam_adventure_2", true);
				Genres.GetStar(StreamGame.Base.Genre.Adventure).Base++;
			}
		}
	}
}
