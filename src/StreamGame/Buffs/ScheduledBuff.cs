/*
 * A buff set to start on a fixed date; EndDate is StartDate plus Duration days, so day 10 plus 3
 * gives day 13.
 */
using System;

namespace StreamGame.Buffs
{
	public class ScheduledBuff
	{
		private ScheduledBuff()
		{
		}

		public string Id { get; private set; }
		public DateTime StartDate { get; private set; }
		public int Duration { get; private set; }
		public DateTime EndDate => StartDate.AddDays(Duration);
	}
}
