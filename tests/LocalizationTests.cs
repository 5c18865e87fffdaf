/*
 * Checks localization by its visible effect: a LocalizedText label on a bare TextMeshProUGUI
 * object shows what the current language gives for its text id and parameters, so each assertion
 * reads the rendered text after a change. The language is switched either through the main menu's
 * options dropdown or directly through GameOptions.Language. The first test then opens a second
 * TestGame on the same data path to see the choice kept. The assertions expect ids to match in any
 * letter case, and a missing id to give a warning, not an error.
 */
using System.Collections.Generic;
using System.Linq;
using StreamGame.Gui;
using StreamGame.Gui.MainMenu;
using StreamGame.Gui.Options;
using StreamGame.Localization;
using TMPro;
using UnityEngine;
using Xunit;

namespace StreamGame.Tests
{
	public class LocalizationTests
	{
		[Fact]
		public void LanguageChosenInOptionsRetextsLabelsAndIsKeptForTheNextRun()
		{
			// Kept outside the first using block so the second TestGame can read the options the
			// first one saved after it is disposed.
			string dataPath;
			using (var game = new TestGame())
			{
				dataPath = game.DataPath;
				var opened = new List<GuiWindow>();
				// Subscribed before Run(7) so the main menu opened during those frames is
				// recorded; the options window is later found in the same list.
				game.Controller.Windows.Opened += opened.Add;
				game.Run(7);
				var localization = LocalizationManager.Get;
				var changes = 0;
				// Counting the event shows the dropdown raises exactly one change and setting the
				// language it already has raises none.
				localization.CurrentLanguageChanged += () => changes++;
				var label = CreateLabel();
				label.SetTextId("GAME_OVER_REASON_BAN");

				Assert.Equal(Language.English, localization.CurrentLanguage);
				Assert.Equal("Your channel was banned for good.", Text(label));
				Assert.Equal("You ran out of money.", localization.GetString("Game_Over_Reason_Bankrupt"));

				opened.OfType<MainMenuScreen>().Single().OptionsButton.onClick.Invoke();
				var options = opened.OfType<OptionsWindow>().Single();
				Assert.Equal(new[] { "English", "Русский" }, options.LanguageDropdown.options.Select(o => o.text));
				// Index 1 is the second entry of the options listed just above; setting the value
				// goes through the dropdown's change handling as a click would.
				options.LanguageDropdown.value = 1;

				Assert.Equal(1, changes);
				Assert.Equal(Language.Russian, localization.CurrentLanguage);
				Assert.Equal("Ваш канал заблокирован навсегда.", Text(label));
				Assert.Equal("У вас закончились деньги.", localization.GetString("game_over_reason_bankrupt"));

				// The same language again changes nothing.
				GameOptions.Language = Language.Russian;
				Assert.Equal(1, changes);

				options.CloseButton.onClick.Invoke();
				Assert.Empty(game.Errors);
			}

			using (var next = new TestGame(dataPath))
			{
				Assert.Equal(Language.Russian, LocalizationManager.Get.CurrentLanguage);
				Assert.Equal("Ваш канал заблокирован навсегда.", LocalizationManager.Get.GetString("game_over_reason_ban"));
			}
		}

		[Fact]
		public void FormatterFillsTextIdArgumentsAndPluralFormsPerLanguage()
		{
			using var game = new TestGame();
			var label = CreateLabel();

			label.SetTextId("modifier_star", 1, "genre_Action");
			Assert.Equal("Action: +1 star", Text(label));
			label.SetParams(3, "genre_Horror");
			Assert.Equal("Horror: +3 stars", Text(label));
			label.SetParams(-2, "genre_Horror");
			Assert.Equal("Horror: -2 stars", Text(label));

			GameOptions.Language = Language.Russian;
			Assert.Equal("Хорроры: -2 звезды", Text(label));
			label.SetTextId("gui_buff_tooltip_duration", 1);
			// The keys cover each Russian plural case: numbers ending in 1 but not 11, those
			// ending in 2 to 4 but not 12 to 14, and the rest, 0 and the teens included; so 21
			// takes the first form, 22 the second, 111 the third and 1001 the first.
			var expected = new Dictionary<long, string>
			{
				{ 1, "день" }, { 3, "дня" }, { 5, "дней" }, { 11, "дней" }, { 12, "дней" }, { 14, "дней" },
				{ 21, "день" }, { 22, "дня" }, { 25, "дней" }, { 111, "дней" }, { 0, "дней" }, { 1001, "день" },
			};
			foreach (var pair in expected)
			{
				label.SetParams(pair.Key);
				Assert.Equal("Ещё " + pair.Key + " " + pair.Value, Text(label));
			}
			// A short argument checks that the plural rule does not depend on the argument being a
			// long.
			label.SetParams((short) 4);
			Assert.Equal("Ещё 4 дня", Text(label));

			// A plural with the other language's form count blanks the label instead of throwing.
			var logged = new List<string>();
			System.Action<string, string> onLogged = (level, message) => logged.Add(message);
			Debug.MessageLogged += onLogged;
			// The raw format gives two plural forms where Russian expects three, so formatting
			// fails, the label is left empty and the failure is logged; switched back to English,
			// where two forms fit, the same format renders.
			label.SetRawTextFormat("{0} {0:p|day|days}", 2);
			Debug.MessageLogged -= onLogged;
			Assert.Equal(string.Empty, Text(label));
			Assert.Contains(logged, m => m.StartsWith("Invalid format!"));
			GameOptions.Language = Language.English;
			Assert.Equal("2 days", Text(label));
			Assert.Empty(game.Errors);
		}

		[Fact]
		public void MissingTextIdIsLoggedAndLeavesTheShownText()
		{
			using var game = new TestGame();
			var label = CreateLabel();
			label.SetTextId("genre_Action");

			Assert.Null(LocalizationManager.Get.GetString("genre_NoSuchGenre"));
			label.SetTextId("no_such_text");

			Assert.Equal("Action", Text(label));
			Assert.Equal(new[]
			{
				"Missing string with id: genre_NoSuchGenre in language English",
				"Missing string with id: no_such_text in language English",
			}, game.Warnings);
		}

		[Fact]
		public void BothLanguagesHoldTheSameTextIds()
		{
			using var game = new TestGame();
			var localization = LocalizationManager.Get;
			// Gathers the ids from every language's resource files: each line is split at its
			// first whitespace into id and text, lines without text are dropped, and ids are
			// lowercased so differences in case do not count as separate ids.
			var ids = localization.Languages
				.SelectMany(info => Resources.LoadAll<TextAsset>("Localization/" + info.ResourcesDirectory))
				.SelectMany(asset => asset.text.Split('\r', '\n'))
				.Select(line => line.Split(null, 2))
				.Where(parts => parts.Length == 2)
				.Select(parts => parts[0].ToLower())
				.Distinct()
				.ToList();

			// Guards against finding no files at all, which would let the loop below pass with
			// nothing checked.
			Assert.True(ids.Count > 400);
			foreach (var info in localization.Languages)
			{
				localization.CurrentLanguage = info.Language;
				Assert.DoesNotContain(ids, id => localization.GetString(id) == null);
			}
			Assert.Empty(game.Warnings);
		}

		private static LocalizedText CreateLabel()
		{
			var label = new GameObject("Label");
			label.AddComponent<TextMeshProUGUI>();
			return label.AddComponent<LocalizedText>();
		}

		private static string Text(LocalizedText label)
		{
			return label.GetComponent<TextMeshProUGUI>().text;
		}
	}
}
