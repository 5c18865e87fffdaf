/*
 * Base for per-buff scripts; StreamerBuffs calls these hooks on add, removal and each day.
 */
using StreamGame.GameRules;

namespace StreamGame.Buffs
{
	public abstract class BuffScript : Script
	{
		protected BuffScript()
		{
		}

		public virtual void OnAdded()
		{
		}

		public virtual void OnRemoved()
		{
		}

		public virtual void OnNextDay()
		{
		}
	}
}
