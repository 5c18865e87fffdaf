using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.GameRules;

namespace StreamGame.Base
{
	/// <summary>
	/// The platform's top streamers: the rivals from Rules.TopStreamerFollowers, whose followers
	/// follow yearly points, and the player ranked among them by the channel's followers. Below
	/// the last rival the player's place is estimated from the last rival's, taking place times
	/// followers as constant along the tail, so a small channel starts far down the top and climbs
	/// as it grows.
	/// </summary>
	public class StreamerTop : IScriptStreamerTop
	{
		private readonly GameTimer _gameTimer;
		private readonly Channel _channel;

		public StreamerTop(GameTimer gameTimer, Channel channel, State state)
		{
			_gameTimer = gameTimer;
			_channel = channel;

			BestPlayerTopPosition = state != null
				? state.BestPlayerTopPosition
				: Rules.Get.StartingBestPlayerTopPosition;
		}

		/// <summary>
		/// The best (lowest) place the player has held at the end of a day, starting from the
		/// rules' StartingBestPlayerTopPosition.
		/// </summary>
		public int BestPlayerTopPosition { get; private set; }

		/// <summary>
		/// 1-based. Among the rivals, a tie in followers goes to the player.
		/// </summary>
		public int GetPlayerPosition()
		{
			return GetRanking().Player.Position;
		}

		/// <summary>
		/// Places 1 to count in order, then the player's row when the player is below count.
		/// </summary>
		public IEnumerable<TopStreamerPosition> GetTop(int count)
		{
			Ranking ranking = GetRanking();
			var result = ranking.Positions.Where(position => position.Position <= count).ToList();
			if (ranking.Player.Position > count)
			{
				result.Add(ranking.Player);
			}
			return result;
		}

		public void NextDay()
		{
			int position = GetPlayerPosition();
			// A best of 0 or less means the rules gave no starting value, so any place beats it.
			if (BestPlayerTopPosition <= 0 || position < BestPlayerTopPosition)
			{
				BestPlayerTopPosition = position;
			}
		}

		private Ranking GetRanking()
		{
			double time = GetYearTime(_gameTimer.Date);
			// OrderByDescending is stable, so rivals with equal followers keep the rules' order.
			var rivals = (Rules.Get.TopStreamerFollowers ?? new List<IList<TopStreamerFollowersRow>>())
				.Where(rows => rows != null && rows.Count > 0)
				.Select(rows => new
				{
					Id = rows.Select(row => row.Id).FirstOrDefault(id => id != null),
					Followers = GetFollowers(rows, time)
				})
				.OrderByDescending(rival => rival.Followers)
				.ToList();

			long playerFollowers = (long) _channel.FollowersCount;
			int above = rivals.Count(rival => rival.Followers > playerFollowers);

			var ranking = new Ranking();
			int position = 1;
			for (int i = 0; i < rivals.Count; i++)
			{
				if (i == above)
				{
					ranking.Player = new TopStreamerPosition(position++, true, TopStreamerPosition.PlayerId, playerFollowers);
					ranking.Positions.Add(ranking.Player);
				}
				ranking.Positions.Add(new TopStreamerPosition(position++, false, rivals[i].Id, rivals[i].Followers));
			}

			if (ranking.Player == null)
			{
				// Below every rival, or no rivals at all.
				int playerPosition = rivals.Count == 0
					? 1
					: EstimateTailPosition(rivals.Count, rivals[rivals.Count - 1].Followers, playerFollowers);
				ranking.Player = new TopStreamerPosition(playerPosition, true, TopStreamerPosition.PlayerId, playerFollowers);
				ranking.Positions.Add(ranking.Player);
			}

			return ranking;
		}

		/// <summary>
		/// For example, the 20th rival with 100 000 followers puts a player with 1 000 followers
		/// at place 2 000. The result is at least the place right after the last rival, and a
		/// player without followers is placed at int.MaxValue.
		/// </summary>
		private static int EstimateTailPosition(int lastPosition, long lastFollowers, long playerFollowers)
		{
			if (playerFollowers <= 0)
			{
				return int.MaxValue;
			}

			double estimate = Math.Ceiling((double) lastPosition * lastFollowers / playerFollowers);
			if (estimate >= int.MaxValue)
			{
				return int.MaxValue;
			}
			return Math.Max(lastPosition + 1, (int) estimate);
		}

		/// <summary>
		/// Linear between the rows around the time; before the first row the first row's count,
		/// after the last row the last row's. The rows are sorted by Year when the rules load.
		/// </summary>
		private static long GetFollowers(IList<TopStreamerFollowersRow> rows, double time)
		{
			if (time <= rows[0].Year)
			{
				return rows[0].Followers;
			}

			for (int i = 0; i < rows.Count - 1; i++)
			{
				TopStreamerFollowersRow from = rows[i];
				TopStreamerFollowersRow to = rows[i + 1];
				if (time >= to.Year)
				{
					continue;
				}

				// to.Year > time > from.Year here, so the span is never zero.
				double part = (time - from.Year) / (to.Year - from.Year);
				return (long) Math.Round(from.Followers + (to.Followers - from.Followers) * part);
			}

			return rows[rows.Count - 1].Followers;
		}

		/// <summary>
		/// The date as a fractional year: 1 January 2013 is 2013.0 and 2 July 2013 is about 2013.5.
		/// </summary>
		private static double GetYearTime(GameDate date)
		{
			int daysInYear = DateTime.IsLeapYear(date.Year) ? 366 : 365;
			return date.Year + (date.DayOfYear - 1) / (double) daysInYear;
		}

		private class Ranking
		{
			public readonly List<TopStreamerPosition> Positions = new List<TopStreamerPosition>();
			public TopStreamerPosition Player;
		}

		public class State
		{
			public State(StreamerTop streamerTop)
			{
				BestPlayerTopPosition = streamerTop.BestPlayerTopPosition;
			}

			private State()
			{
			}

			public int BestPlayerTopPosition { get; private set; }
		}
	}
}
