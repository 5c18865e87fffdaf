using System;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using Xunit;

namespace StreamGame.Tests
{
	public class TopTests
	{
		[Fact]
		public void PlayerIsRankedAmongTheGrowingRivalsAndKeepsTheBestPlaceReached()
		{
			using var game = new TestGame();
			game.Run(7);
			var started = game.StartNewGame();
			var top = started.Top;
			game.SetSpeed(GameSpeed.VeryFast);
			Assert.Equal(Rules.Get.StartingBestPlayerTopPosition, top.BestPlayerTopPosition);

			// Just above the 13th rival's count for the start of 2012.
			var rival13 = Rules.Get.TopStreamerFollowers[12][0];
			Assert.Equal(2012, rival13.Year);
			started.Channel.AddFollowersByPsychotype(Psychotype.Gamer, rival13.Followers + 120 - started.Channel.FollowersCount);
			Assert.Equal(13, top.GetPlayerPosition());

			// The followers window shows the ten first, then the player's own row.
			var shown = top.GetTop(10).ToList();
			Assert.Equal(Enumerable.Range(1, 10).Append(13), shown.Select(p => p.Position));
			Assert.Equal(Enumerable.Range(1, 10).Select(i => "rival_" + i), shown.Take(10).Select(p => p.Id));
			Assert.True(shown.Take(10).Select(p => p.Followers).SequenceEqual(shown.Take(10).Select(p => p.Followers).OrderByDescending(f => f)));
			Assert.True(shown.Last().IsPlayer);
			Assert.Equal((long) started.Channel.FollowersCount, shown.Last().Followers);
			Assert.DoesNotContain(shown.Take(10), p => p.IsPlayer);

			// The rivals grow through the year faster than this small channel: it falls behind the
			// 13th, and the best place stays the one reached at the day's end.
			game.RunDays(1);
			Assert.Equal(13, top.BestPlayerTopPosition);
			game.RunDays(4);
			Assert.Equal(14, top.GetPlayerPosition());
			Assert.Equal(13, top.BestPlayerTopPosition);
			var rival = top.GetTop(13).Single(p => p.Id == "rival_13");
			Assert.True(rival.Followers > rival13.Followers);

			// Above every rival, the player leads a top of ten.
			started.Channel.AddFollowersByPsychotype(Psychotype.Noob, 1000000f);
			shown = top.GetTop(10).ToList();
			Assert.Equal(Enumerable.Range(1, 10), shown.Select(p => p.Position));
			Assert.True(shown[0].IsPlayer);
			Assert.Equal(1, top.GetPlayerPosition());
			game.RunDays(1);
			Assert.Equal(1, top.BestPlayerTopPosition);
		}

		[Fact]
		public void PlayerBelowTheLastRivalIsPlacedByTheTailAndTiesGoToThePlayer()
		{
			using var game = new TestGame();
			game.Run(7);
			var started = game.StartNewGame();
			var top = started.Top;
			var channel = started.Channel;
			var rivals = top.GetTop(Rules.Get.TopStreamerFollowers.Count).Where(p => !p.IsPlayer).ToList();
			var last = rivals.Last();
			Assert.Equal(Rules.Get.TopStreamerFollowers.Count, last.Position);

			// No followers: at the very bottom.
			foreach (var psychotype in (Psychotype[]) Enum.GetValues(typeof(Psychotype)))
			{
				channel.SetFollowersByPsychotype(psychotype, 0f);
			}
			Assert.Equal(int.MaxValue, top.GetPlayerPosition());

			// A hundredth of the last rival's followers puts the player a hundred times as far down.
			channel.SetFollowersByPsychotype(Psychotype.Gamer, last.Followers / 100f);
			var position = top.GetPlayerPosition();
			Assert.InRange(position, last.Position * 99, last.Position * 101);
			Assert.Equal(new[] { position }, top.GetTop(10).Where(p => p.IsPlayer).Select(p => p.Position));

			// Just under the last rival is still the place after it; a tie goes to the player.
			channel.SetFollowersByPsychotype(Psychotype.Gamer, last.Followers - 1);
			Assert.Equal(last.Position + 1, top.GetPlayerPosition());
			channel.SetFollowersByPsychotype(Psychotype.Gamer, last.Followers);
			Assert.Equal(last.Position, top.GetPlayerPosition());
		}
	}
}
