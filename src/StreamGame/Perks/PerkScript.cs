/*
 * Base for perk scripts: a required availability condition plus optional hooks run when the perk
 * is added and on each new day.
 */
namespace StreamGame.Perks
{
	public abstract class PerkScript : Script
	{
		public abstract bool CheckCondition();
		
		public virtual void OnAdded()
		{

		}

		public virtual void OnNextDay()
		{

		}
	}
}
