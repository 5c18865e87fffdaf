/*
 * Covers saving and loading through SaveLoadWindow, the main menu and the controller. A round trip
 * must restore the whole game state, compared as serialized Game.State. Save names become unique
 * file names, and overwriting a save keeps a .bak. A damaged .sav falls back to its .bak, a
 * checksum mismatch hides a save, and deleting removes every companion file. Autosaves follow the
 * in-game calendar, and the window's buttons stay disabled until a slot and a running game allow
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StreamGame.Base;
using StreamGame.GameRules;
using StreamGame.Gui;
using StreamGame.Gui.MainMenu;
using StreamGame.Gui.Options;
using StreamGame.Items;
using Xunit;

namespace StreamGame.Tests
{
	public class SaveTests
	{
		[Fact]
		public void SaveThenLoadRestoresTheWholeGame()
		{
			using var game = new TestGame();
			game.Run(7);
			var saved = game.StartNewGame();
			saved.Streamer.Name = "Ann";
			saved.Streamer.Gender = Gender.Female;
			saved.Streamer.Hairstyle = 3;
			saved.Streamer.SetColor(AppearanceColorType.Skin, 2);
			saved.Streamer.Cash = 123.45f;
			saved.Streamer.AddExperience(50);
			saved.Buffs.Add("acting_fail", 4);
			saved.Inventory.AddItem("mouse_3");
			saved.Inventory.EquipItem("keyboard_3", true);
			saved.Globals.Set("count", 5);
			saved.Globals.Set("word", "yes");
			saved.Streamer.TechnologyPoints = 5;
			saved.Technologies.IncreaseTechnologyLevel(saved.Technologies.GetTechnology("stream_base"));
			saved.Technologies.ApplyLevelUp();
			game.SetSpeed(GameSpeed.Fast);
			game.RunDays(2);
			// A JSON snapshot of the full state taken before saving. Comparing it with the loaded
			// game's snapshot catches any field that the explicit asserts below miss.
			var before = JsonConvert.SerializeObject(new Game.State(saved));

			// Saved through the room's menu: SaveLoadWindow's empty slot, Save, a name and Save.
			var window = OpenSaveLoadWindow(game);
			// Selecting the first empty slot makes Save write a new file rather than overwrite an
			// existing one.
			TestGame.PointerDown(Slots(window).First(slot => slot.SavedGameFile == null));
			window.SaveButton.onClick.Invoke();
			var box = (SaveNameInputMessageBox) game.TopWindow;
			box.SaveNameInput.text = "Round trip";
			box.SaveButton.onClick.Invoke();
			// Unity's equality operator reports a destroyed object as null, so this checks that
			// saving closed the window.
			Assert.True(window == null);

			// Loaded from the main menu's SaveLoadWindow, which lists the save.
			((MainMenuScreen) game.TopWindow).SaveLoadButton.onClick.Invoke();
			window = (SaveLoadWindow) game.TopWindow;
			TestGame.PointerDown(Slots(window).Single(slot => slot.SavedGameFile?.DisplayedName == "Round trip"));
			window.LoadButton.onClick.Invoke();

			var loaded = game.Game;
			// Loading builds a new Game instead of filling in the old one.
			Assert.NotSame(saved, loaded);
			Assert.Equal(before, JsonConvert.SerializeObject(new Game.State(loaded)));
			Assert.Equal("Ann", loaded.Streamer.Name);
			Assert.Equal(Gender.Female, loaded.Streamer.Gender);
			Assert.Equal(3, loaded.Streamer.Hairstyle);
			Assert.Equal(2, loaded.Streamer.GetColor(AppearanceColorType.Skin));
			Assert.Equal(123.45f, loaded.Streamer.Cash);
			Assert.Equal(saved.Streamer.Experience, loaded.Streamer.Experience);
			Assert.Equal(saved.Streamer.GetStat(Stat.Luck).Total, loaded.Streamer.GetStat(Stat.Luck).Total);
			Assert.Equal(saved.Streamer.GetSkill(Skill.Acting).Total, loaded.Streamer.GetSkill(Skill.Acting).Total);
			Assert.Equal(saved.Channel.FollowersCount, loaded.Channel.FollowersCount);
			Assert.Equal(saved.Channel.Online, loaded.Channel.Online);
			Assert.Equal(saved.Buffs.GetDuration("acting_fail"), loaded.Buffs.GetDuration("acting_fail"));
			Assert.True(loaded.Inventory.HasItem("mouse_3"));
			Assert.Equal("keyboard_3", loaded.Inventory.GetItemInSlot(EquipmentSlotType.Keyboard).Item.Id);
			// pc_1 was never equipped in this test, so the new game's starting equipment is kept
			// through the save too.
			Assert.Equal("pc_1", loaded.Inventory.GetItemInSlot(EquipmentSlotType.PC).Item.Id);
			Assert.Equal(5, loaded.Globals.Get<int>("count"));
			Assert.Equal("yes", loaded.Globals.Get("word"));
			Assert.Equal(1, loaded.Technologies.GetLevel("stream_base"));
			Assert.Equal(saved.Top.BestPlayerTopPosition, loaded.Top.BestPlayerTopPosition);
			Assert.Equal(saved.StreamSchedule.MaxScore, loaded.StreamSchedule.MaxScore);
			Assert.True(loaded.GameTimer.Date == saved.GameTimer.Date);
			Assert.Equal(saved.GameTimer.DaysFromStart, loaded.GameTimer.DaysFromStart);
			Assert.Equal(GameSpeed.Fast, loaded.GameTimer.GameSpeed);
			// The room opened for the loaded game lets its time run.
			Assert.True(loaded.GameTimer.ForcePaused);
			// One and a half seconds of frames are enough for the pause to lift.
			game.Run(1.5f);
			Assert.False(loaded.GameTimer.ForcePaused);
		}

		[Fact]
		public void SaveNamesAreUniqueAndSafeAndSavesListAutosavesThenNewest()
		{
			using var game = new TestGame();
			game.Run(7);
			var played = game.StartNewGame();

			var first = game.Controller.SaveGame("my/save");
			// Keeps the two saves' write times apart, so their newest-first order below cannot
			// tie.
			Thread.Sleep(20);
			var second = game.Controller.SaveGame("my/save");
			// The slash becomes an underscore and a save_ prefix is added. A second save with the
			// same name gets (1) before the extension, while the content and the displayed name
			// keep the name as typed.
			Assert.Equal("save_my_save.sav", first.FileName);
			Assert.Equal("save_my_save(1).sav", second.FileName);
			Assert.Equal("my/save", second.Content.SaveName);
			Assert.Equal("my/save", second.DisplayedName);

			// Overwriting keeps the file and its name and moves the old content to .bak.
			played.Streamer.Cash = 777;
			// Passing the file itself overwrites it instead of making a third file.
			var overwritten = game.Controller.SaveGame(first);
			Assert.Equal(first.FileName, overwritten.FileName);
			Assert.Equal(777, overwritten.Content.Cash);
			Assert.True(File.Exists(Path.Combine(game.DataPath, "save_my_save.bak")));

			// The first day already wrote the autosaves (1 January 2012 was a Sunday).
			var files = game.Controller.GetSavedGames();
			// The three autosaves come first, then the manual saves newest first: the overwritten
			// first save, then the second.
			Assert.Equal(new AutosaveType?[] { AutosaveType.Daily, AutosaveType.Weekly, AutosaveType.Monthly, null, null },
				files.Select(file => file.AutosaveType));
			Assert.Equal(new[] { "save_my_save.sav", "save_my_save(1).sav" }, files.Skip(3).Select(file => file.FileName));
			// Index 3 is the overwritten save, which holds the cash set just before the overwrite.
			Assert.Equal(777, files[3].Content.Cash);
		}

		[Fact]
		public void DamagedSaveFallsBackToBackupBadChecksumIsRefusedDeleteRemovesAll()
		{
			using var game = new TestGame();
			game.Run(7);
			var played = game.StartNewGame();
			played.Streamer.Cash = 100;
			var kept = game.Controller.SaveGame("kept");
			played.Streamer.Cash = 200;
			// Saving the same file a second time moves the 100-cash version into save_kept.bak.
			game.Controller.SaveGame(kept);

			// A .sav that does not read falls back to its .bak, the previous save.
			File.WriteAllText(Path.Combine(game.DataPath, "save_kept.sav"), "{ broken");
			// The listing shows the .bak under the same save name, so the previous save can still
			// be loaded.
			var fallback = game.Controller.GetSavedGames().Single(file => file.Content.SaveName == "kept");
			Assert.Equal("save_kept.bak", fallback.FileName);
			Assert.Equal(100, fallback.Content.Cash);
			Assert.True(game.Controller.LoadGame(fallback));
			Assert.Equal(100, game.Game.Streamer.Cash);

			// A state that does not match its checksum is not offered.
			var tampered = game.Controller.SaveGame("tampered");
			var json = JObject.Parse(File.ReadAllText(tampered.FullFileName));
			// Only the checksum is changed, so the state still parses but no longer matches it.
			json["Checksum"] = "0123456789ABCDEF0123456789ABCDEF";
			File.WriteAllText(tampered.FullFileName, json.ToString());
			Assert.DoesNotContain(game.Controller.GetSavedGames(), file => file.Content.SaveName == "tampered");

			// Deleting takes the .sav with its .tmp and .bak companions.
			var deleted = game.Controller.SaveGame("deleted");
			// Saved twice so that a .bak exists; the .tmp is then written by hand.
			game.Controller.SaveGame(deleted);
			File.WriteAllText(Path.Combine(game.DataPath, "save_deleted.tmp"), "left over");
			Assert.True(game.Controller.DeleteGame(deleted));
			// Every file with that save's name is gone, whatever its extension.
			Assert.Empty(Directory.GetFiles(game.DataPath, "save_deleted.*"));
			Assert.DoesNotContain(game.Controller.GetSavedGames(), file => file.Content.SaveName == "deleted");
		}

		[Fact]
		public void AutosaveRunsDailyOnSundaysWeeklyAndOnTheFirstMonthly()
		{
			using var game = new TestGame();
			game.Run(7);
			var played = game.StartNewGame();
			game.SetSpeed(GameSpeed.VeryFast);

			// 8 January 2012 is a Sunday; 1 February the first day of the next month.
			RunUntilDayEnded(game, new DateTime(2012, 1, 10));
			// The daily autosave carries the last day that ended, the one before the loop's stop
			// date.
			Assert.Equal(new DateTime(2012, 1, 9), game.Controller.GetDailyAutosave().Content.Date);
			Assert.Equal(new DateTime(2012, 1, 8), Autosave(game, AutosaveType.Weekly).Content.Date);
			Assert.Equal(new DateTime(2012, 1, 1), Autosave(game, AutosaveType.Monthly).Content.Date);

			RunUntilDayEnded(game, new DateTime(2012, 2, 2));
			Assert.Equal(new DateTime(2012, 2, 1), Autosave(game, AutosaveType.Monthly).Content.Date);
			Assert.Equal(new DateTime(2012, 1, 29), Autosave(game, AutosaveType.Weekly).Content.Date);

			// With autosave off in the rules, a new game writes none.
			using var off = new TestGame();
			off.Run(7);
			// Set through reflection on the shared Rules instance, before StartNewGame.
			typeof(Rules).GetProperty(nameof(Rules.AutosaveEnabled)).SetValue(Rules.Get, false);
			off.StartNewGame();
			off.RunDays(2);
			Assert.Empty(off.Controller.GetSavedGames());
		}

		[Fact]
		public void SaveLoadWindowAndSaveNameBoxOpenWithNoSaves()
		{
			using var game = new TestGame();
			var opened = new List<GuiWindow>();
			game.Controller.Windows.Opened += opened.Add;
			game.Run(7);
			var menu = (MainMenuScreen)opened.Last();

			menu.SaveLoadButton.onClick.Invoke();
			var window = Assert.IsType<SaveLoadWindow>(opened.Last());
			// With no running game and no saves, none of the three buttons can be used.
			Assert.False(window.SaveButton.interactable);
			Assert.False(window.LoadButton.interactable);
			Assert.False(window.DeleteButton.interactable);
			window.CloseButton.onClick.Invoke();

			// In a running game the window's Save on the empty slot opens the name box.
			game.StartNewGame();
			window = OpenSaveLoadWindow(game);
			// Single also checks that the list holds exactly one empty slot.
			TestGame.PointerDown(Slots(window).Single(slot => slot.SavedGameFile == null));
			Assert.True(window.SaveButton.interactable);
			window.SaveButton.onClick.Invoke();
			var box = (SaveNameInputMessageBox) game.TopWindow;
			// The box's Save button follows the name field: disabled while it is empty, enabled as
			// soon as it has text.
			Assert.False(box.SaveButton.interactable);
			box.SaveNameInput.text = "Evening";
			Assert.True(box.SaveButton.interactable);
			box.SaveNameInput.text = string.Empty;
			Assert.False(box.SaveButton.interactable);
			box.SaveNameInput.text = "Evening";
			box.SaveButton.onClick.Invoke();
			Assert.Contains(game.Controller.GetSavedGames(), file => file.DisplayedName == "Evening");
		}

		private static SaveLoadWindow OpenSaveLoadWindow(TestGame game)
		{
			// Works only in a running game, because it goes through the room panel's menu button
			// and then the main menu's SaveLoad button.
			game.RoomPanel.MenuButton.onClick.Invoke();
			((MainMenuScreen) game.TopWindow).SaveLoadButton.onClick.Invoke();
			return (SaveLoadWindow) game.TopWindow;
		}

		private static SavedGameSlot[] Slots(SaveLoadWindow window)
		{
			return window.SavedGameSlotsContainer.GetComponentsInChildren<SavedGameSlot>();
		}

		private static SavedGameFile Autosave(TestGame game, AutosaveType type)
		{
			// Single throws unless exactly one listed save has that autosave type.
			return game.Controller.GetSavedGames().Single(file => file.AutosaveType == type);
		}

		private static void RunUntilDayEnded(TestGame game, DateTime date)
		{
			// Answers before each quarter-second frame, so events are dealt with as the days pass.
			// The loop stops once the timer's date reaches the given date.
			while (game.Game.GameTimer.Date < date)
			{
				game.Answer();
				UnityEngine.EngineLoop.RunFrame(0.25f);
			}
		}
	}
}
