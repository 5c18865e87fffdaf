/*
 * Drives the room screen and the streamer's rage through TestGame. Each room panel button must
 * open its own window and force-pause the game timer until that window is closed. Once its
 * mechanic is on, rage rises each day by the sum DailyRage computes, crosses the irritated and
 * enraged thresholds with their buffs, and resets after the rules' rage duration. Ventilation and
 * curtains are toggled by sending clicks to the room's objects, and room features raise their
 * change event only when a value really changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Gui.Followers;
using StreamGame.Gui.Genres;
using StreamGame.Gui.MainMenu;
using StreamGame.Gui.Shop;
using StreamGame.Gui.StreamerInfo;
using StreamGame.Gui.StreamerRoom;
using StreamGame.Gui.StreamerRoom.Room;
using StreamGame.Gui.Technologies;
using UnityEngine.UI;
using Xunit;

namespace StreamGame.Tests
{
	public class RageAndRoomTests
	{
		[Fact]
		public void RoomButtonsOpenTheirWindowsWhichPauseTheGameUntilClosed()
		{
			using var game = new TestGame();
			var started = game.StartNewGame();
			game.Answer();
			var panel = game.RoomPanel;
			// Each button paired with the window type it must put on top of the room.
			var buttons = new Dictionary<Button, Type>
			{
				{ panel.ShopButton, typeof(ShopWindow) },
				{ panel.StreamerInfoButton, typeof(StreamerInfoWindow) },
				{ panel.TechnologiesButton, typeof(TechnologiesWindow) },
				{ panel.FollowersButton, typeof(FollowersWindow) },
				{ panel.GenresButton, typeof(GenresWindow) },
				{ panel.MenuButton, typeof(MainMenuScreen) },
			};
			foreach (var pair in buttons)
			{
				// Checked at the start of every pass, so it also proves that closing the previous
				// window lifted the pause.
				Assert.False(started.GameTimer.ForcePaused);
				pair.Key.onClick.Invoke();
				var window = game.TopWindow;
				Assert.IsType(pair.Value, window);
				Assert.True(started.GameTimer.ForcePaused);
				// Escape closes each window; the main menu's asks to quit, and Continue closes it.
				if (window is MainMenuScreen menu)
				{
					menu.ContinueButton.onClick.Invoke();
				}
				else
				{
					window.OnEscapePressed();
				}
				// Closing leaves the room screen on top again, ready for the next button.
				Assert.IsType<StreamerRoomScreen>(game.TopWindow);
			}
			Assert.False(started.GameTimer.ForcePaused);
			// The room, shown again after the menu, takes clicks.
			ClickInRoom<Ventilator>();
			Assert.True(started.Buffs.IsActive(Rules.Get.VentillatedBuffId));
			Assert.Empty(game.Errors);
		}

		[Fact]
		public void RageRisesDailyTurnsIrritatedThenEnragedAndCalmsDownAfterItsDays()
		{
			using var game = new TestGame();
			game.Run(7);
			var started = game.StartNewGame();
			var streamer = started.Streamer;
			var buffs = started.Buffs;
			game.SetSpeed(GameSpeed.VeryFast);

			// Before the mechanic is on, rage stays.
			game.RunDays(1);
			Assert.Equal(0f, streamer.Rage);

			streamer.SetMechanic(EnabledMechanic.Rage, true);
			streamer.Rage = 30f;
			started.Channel.AddFollowersByPsychotype(Psychotype.Troll, 100f);
			// Computed before RunDays, while the stats and follower counts are still the ones the
			// day's turn starts from. The assertion below makes sure the trolls produce a rise to
			// measure.
			var expected = 30f + DailyRage(started);
			Assert.True(expected > 30f);
			game.RunDays(1);
			// Compared to three decimal places, because the rise is a sum of float products.
			Assert.Equal(expected, streamer.Rage, 3);

			var typeChanges = 0;
			streamer.RageTypeChanged += () => typeChanges++;
			// Setting rage to exactly the threshold is enough to turn the type to irritated.
			streamer.Rage = Rules.Get.IrritatedRagePercent;
			Assert.Equal(RageType.Irritated, streamer.RageType);
			Assert.True(buffs.IsActive(Rules.Get.IrritatedBuffId));

			// A value over the cap is clamped to RageMax and turns the streamer enraged.
			streamer.Rage = Rules.Get.RageMax + 50f;
			Assert.Equal(Rules.Get.RageMax, streamer.Rage);
			Assert.Equal(RageType.Enraged, streamer.RageType);
			Assert.Equal(1, streamer.EnrageCount);
			Assert.False(buffs.IsActive(Rules.Get.IrritatedBuffId));
			Assert.True(buffs.IsActive(Rules.Get.EnragedBuffId));
			// Two type changes: normal to irritated, then irritated to enraged. The irritated buff
			// is swapped for the enraged one.
			Assert.Equal(2, typeChanges);
			// While enraged, what scripts do to rage (an acting success takes 5) is ignored.
			streamer.Rage -= 5f;
			Assert.Equal(Rules.Get.RageMax, streamer.Rage);

			// The streamer is still enraged after RageDuration minus one days. The last day of the
			// duration resets rage to 0, removes the buff and makes the third type change.
			game.RunDays(Rules.Get.RageDuration - 1);
			Assert.Equal(RageType.Enraged, streamer.RageType);
			game.RunDays(1);
			Assert.Equal(0f, streamer.Rage);
			Assert.Equal(RageType.Normal, streamer.RageType);
			Assert.False(buffs.IsActive(Rules.Get.EnragedBuffId));
			Assert.Equal(3, typeChanges);
		}

		[Fact]
		public void VentilationAndCurtainsKeepTheirBuffsAndVentilationHalvesTheDailyRage()
		{
			using var game = new TestGame();
			game.Run(7);
			var started = game.StartNewGame();
			// The day's event is answered first so that the room's objects take clicks.
			game.Answer();
			var room = started.StreamerRoom;
			var buffs = started.Buffs;
			var streamer = started.Streamer;
			game.SetSpeed(GameSpeed.VeryFast);
			streamer.SetMechanic(EnabledMechanic.Rage, true);
			started.Channel.AddFollowersByPsychotype(Psychotype.Troll, 100f);
			streamer.Rage = 20f;

			// The ventilator and the curtains clicked in the room.
			ClickInRoom<Ventilator>();
			ClickInRoom<Curtains>();
			Assert.True(buffs.IsActive(Rules.Get.VentillatedBuffId));
			Assert.True(buffs.IsActive(Rules.Get.CurtainsClosedBuffId));
			// Ventilation scales the whole day's rise by the rules' ventilated influence, while
			// the curtains add no factor of their own.
			var expected = 20f + DailyRage(started) * Rules.Get.RageVentillatedInfluence;
			game.RunDays(1);
			Assert.Equal(expected, streamer.Rage, 3);

			// Setting the same state again changes nothing; clicked again once the day's event is
			// answered, they take the buffs away.
			var added = 0;
			buffs.BuffAdded += _ => added++;
			// Setting values that are already true must add no buff, which the BuffAdded counter
			// checks.
			room.Ventillated = true;
			room.CurtainsClosed = true;
			Assert.Equal(0, added);
			game.Answer();
			ClickInRoom<Ventilator>();
			ClickInRoom<Curtains>();
			Assert.False(buffs.IsActive(Rules.Get.VentillatedBuffId));
			Assert.False(buffs.IsActive(Rules.Get.CurtainsClosedBuffId));
			// With both buffs gone, the next day's rise is the plain DailyRage sum on top of the
			// current rage.
			expected = streamer.Rage + DailyRage(started);
			game.RunDays(1);
			Assert.Equal(expected, streamer.Rage, 3);
		}

		[Fact]
		public void RoomFeaturesSwitchAndTellTheRoomOnlyOnAChange()
		{
			using var game = new TestGame();
			game.Run(7);
			var room = game.StartNewGame().StreamerRoom;
			var changes = 0;
			room.FeatureEnabledChanged += () => changes++;

			Assert.False(room.GetFeature(StreamerRoomFeature.SecondMonitor));
			Assert.False(room.GetFeature(StreamerRoomFeature.Chromakey));
			room.SetFeature(StreamerRoomFeature.Chromakey, true);
			room.SetFeature(StreamerRoomFeature.Chromakey, true);
			Assert.True(room.GetFeature(StreamerRoomFeature.Chromakey));
			Assert.False(room.GetFeature(StreamerRoomFeature.SecondMonitor));
			// The repeated set to the same value raised no event, so only one change is counted.
			Assert.Equal(1, changes);
			room.SetFeature(StreamerRoomFeature.SecondMonitor, true);
			room.SetFeature(StreamerRoomFeature.Chromakey, false);
			// Turning the second monitor on and chromakey off count as two more changes.
			Assert.Equal(3, changes);
			Assert.True(room.GetFeature(StreamerRoomFeature.SecondMonitor));
			Assert.False(room.GetFeature(StreamerRoomFeature.Chromakey));
		}

		/// <summary>A click on the room's object, which the engine sends to its collider.</summary>
		private static void ClickInRoom<T>() where T : RoomInteractable
		{
			// FindObjectOfType takes the first active object of that type, and SendMessage calls
			// OnMouseDown on its components, as a mouse click would.
			UnityEngine.Object.FindObjectOfType<T>().gameObject.SendMessage("OnMouseDown");
		}

		/// <summary>
		/// The rules' daily rise: emotionality, stress resistance and the trolls' share of the
		/// followers, as they stand before the day's turn.
		/// </summary>
		private static float DailyRage(Game game)
		{
			var channel = game.Channel;
			var rules = Rules.Get;
			// For example, with 100 trolls among 400 followers the troll term is 0.25 times
			// RageTrollInfluence, added to the two stat terms.
			return game.Streamer.GetStat(Stat.Emotionality).Total * rules.RageEmotionalityInfluence +
			       game.Streamer.GetSkill(Skill.StressResist).Total * rules.RageStressResistInfluence +
			       channel.GetFollowersByPsychotype(Psychotype.Troll) / channel.FollowersCount * rules.RageTrollInfluence;
		}
	}
}
