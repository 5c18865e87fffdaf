/*
 * Drives a channel through whole days with TestGame and checks its numbers against Rules. It
 * covers ad revenue after tax, follower growth per psychotype, and subscriber and donation income
 * once those mechanics are on. It also covers subscriptions that pay once and then expire, and an
 * offline period that freezes followers, genre days and rage until it runs out. Each test starts a
 * new game, raises the game speed so days pass quickly, and compares values taken before and after
 * RunDays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using Xunit;

namespace StreamGame.Tests
{
	public class AudienceTests
	{
		[Fact]
		public void ChannelGrowsItsAudienceAndEarnsFromAdsSubscribersAndDonations()
		{
			using var game = new TestGame();
			game.Run(7);
			var donations = new List<float>();
			// The callback given to StartNewGame subscribes to DonationMade on the started game,
			// so every donation amount lands in the list.
			var started = game.StartNewGame(watched => watched.Channel.DonationMade += donations.Add);
			var channel = started.Channel;
			var streamer = started.Streamer;
			game.SetSpeed(GameSpeed.Fast);
			channel.AddFollowersByPsychotype(Psychotype.Gamer, 2000f);

			// A day of common ads under a 25% tax.
			started.StreamSettings.AddsSettings = AddsSettings.Common;
			started.Buffs.Add("tax_25");
			Assert.Equal(0.25f, streamer.Tax.Total);
			// Snapshot taken in Psychotypes order and read back later with followers[(int) p].
			var followers = Psychotypes.Select(channel.GetFollowersByPsychotype).ToArray();
			var cash = streamer.Cash;
			var revenue = streamer.RevenueThisMonth;
			game.RunDays(1);
			// Expected ad income before tax: online viewers times the 2012 yearly ad revenue times
			// the Common multiplier. Under tax_25 the streamer keeps 75%, so an ad income of 100
			// raises cash by 75, within 0.02 for rounding to cents.
			var ads = channel.Online * Rules.Get.GetAddsRevenuePerYear(2012) * Rules.Get.AddsSettingsMultiplier[(int) AddsSettings.Common];
			Assert.InRange(streamer.Cash - cash, ads * 0.75f - 0.02f, ads * 0.75f + 0.02f);
			// Cash is kept to cents, the month's revenue as earned.
			Assert.InRange(streamer.RevenueThisMonth - revenue, streamer.Cash - cash - 0.01f, streamer.Cash - cash + 0.01f);
			// Returning followers come by the retention, new ones by the genre's conversion.
			Assert.True(channel.Online >= channel.FollowerRetention.Total * followers.Sum());
			Assert.True(channel.MaxOnline >= channel.Online);
			Assert.All(Psychotypes, p => Assert.True(channel.GetFollowersByPsychotype(p) > followers[(int) p]));
			// FollowersCount equals the sum over all psychotypes, compared to one decimal place.
			Assert.Equal(Psychotypes.Sum(channel.GetFollowersByPsychotype), channel.FollowersCount, 1);
			Assert.Equal(0, channel.SubscribersCount);
			Assert.Empty(donations);

			// Without ads and before the mechanics, a day pays nothing.
			started.StreamSettings.AddsSettings = AddsSettings.Disabled;
			cash = streamer.Cash;
			game.RunDays(1);
			Assert.Equal(cash, streamer.Cash);

			// Subscribers and donations once those mechanics are on.
			streamer.SetMechanic(EnabledMechanic.Subscribers, true);
			streamer.SetMechanic(EnabledMechanic.Donations, true);
			// A conversion cap of 1 and a donation chance base of 100 make subscribers and
			// donations appear within the three days.
			channel.SubscriberConversionMax.Base = 1f;
			channel.DonationChance.Base = 100f;
			cash = streamer.Cash;
			game.RunDays(3);
			Assert.True(channel.SubscribersCount > 0);
			Assert.Equal(channel.SubscribersCount, channel.MaxSubscribersCount);
			Assert.NotEmpty(donations);
			var potential = channel.FollowersCount * channel.DonationMultiplier.Total;
			// Each donation lies between the rule's minimum and the followers count times the
			// donation multiplier.
			Assert.All(donations, d => Assert.InRange(d, Rules.Get.DonationMin, potential));
			// Donations are taxed like ads, so at least 75% of their sum arrives, with 0.05 of
			// slack for rounding over several donations.
			Assert.True(streamer.Cash - cash >= donations.Sum() * 0.75f - 0.05f);
		}

		[Fact]
		public void SubscriptionsPayOnceAndLastTheirWholeDuration()
		{
			using var game = new TestGame();
			game.Run(7);
			var started = game.StartNewGame();
			var channel = started.Channel;
			var cash = started.Streamer.Cash;
			game.SetSpeed(GameSpeed.VeryFast);

			// 70% for 30 days at 5, 20% for 90 days at 12, 10% for 180 days at 20.
			channel.AddSubscribers(100);
			Assert.Equal(100, channel.SubscribersCount);
			// 70 * 5 + 20 * 12 + 10 * 20 = 350 + 240 + 200 = 790, all paid at the moment
			// AddSubscribers is called.
			Assert.Equal(70 * 5 + 20 * 12 + 10 * 20, started.Streamer.Cash - cash);

			game.RunDays(1);
			Assert.Equal(100, channel.SubscribersCount);
			game.RunDays(28);
			Assert.Equal(100, channel.SubscribersCount);
			game.RunDays(1);
			// After the 30th day the 30-day share of 70 expires, leaving 20 + 10 = 30, while the
			// maximum stays at 100.
			Assert.Equal(30, channel.SubscribersCount);
			Assert.Equal(100, channel.MaxSubscribersCount);
		}

		[Fact]
		public void OfflinePeriodStopsTheStreamForItsDaysThenEnds()
		{
			using var game = new TestGame();
			game.Run(7);
			var offlineChanges = 0;
			var started = game.StartNewGame(watched => watched.Channel.StreamOfflineChanged += () => offlineChanges++);
			var channel = started.Channel;
			var genres = started.Genres;
			started.Streamer.SetMechanic(EnabledMechanic.Rage, true);
			started.Streamer.Rage = 10f;
			game.RunDays(1);
			Assert.True(channel.Online > 0f);

			channel.SetStreamOffline(2, StreamOfflineType.Parents);
			Assert.True(channel.StreamOffline);
			Assert.Equal(StreamOfflineType.Parents, channel.StreamOfflineType);
			Assert.Equal(2, channel.StreamOfflineDays);
			Assert.Equal(0f, channel.DisplayedOnline);
			// A second period while one runs is ignored.
			channel.SetStreamOffline(10, StreamOfflineType.Jail);
			Assert.Equal(StreamOfflineType.Parents, channel.StreamOfflineType);
			// Only the first SetStreamOffline raised StreamOfflineChanged; the ignored call raised
			// nothing.
			Assert.Equal(1, offlineChanges);

			var followers = channel.FollowersCount;
			var days = genres.GetDaysStreamedGenre(genres.CurrentGenre);
			var rage = started.Streamer.Rage;
			game.RunDays(1);
			Assert.True(channel.StreamOffline);
			Assert.Equal(1, channel.StreamOfflineDays);
			Assert.Equal(0f, channel.Online);
			Assert.Equal(followers, channel.FollowersCount);
			Assert.Equal(days, genres.GetDaysStreamedGenre(genres.CurrentGenre));
			Assert.Equal(rage, started.Streamer.Rage);

			// Offline time runs at its own speed, whatever the game speed, and ends on the day's
			// turn, which is streamed again.
			started.GameTimer.GameSpeed = GameSpeed.Normal;
			// An offline day at Normal speed lasts DayDuration divided by
			// StreamOfflineSpeedMultiplier. The extra 0.1 seconds carries the timer past the day's
			// turn, so the last offline day ends.
			game.Run(Rules.Get.DayDuration / Rules.Get.StreamOfflineSpeedMultiplier + 0.1f);
			Assert.False(channel.StreamOffline);
			Assert.Null(channel.StreamOfflineType);
			Assert.Equal(2, offlineChanges);
			Assert.False(channel.WasTempBanned);
			Assert.True(channel.Online > 0f);
			Assert.True(channel.FollowersCount > followers);
			Assert.Equal(days + 1, genres.GetDaysStreamedGenre(genres.CurrentGenre));

			// A ban marks the channel for good.
			channel.SetStreamOffline(1, StreamOfflineType.Banned);
			Assert.True(channel.WasTempBanned);
		}

		/// <summary>
		/// Every Psychotype value, used to snapshot and compare each follower group.
		/// </summary>
		private static readonly Psychotype[] Psychotypes = (Psychotype[]) Enum.GetValues(typeof(Psychotype));
	}
}
